/*
 * Serializable struct pairing a destination country value with its GameObject.
 */
using UnityEngine;

[System.Serializable]
public struct CountryInfo

{
    public GameObject city;
    public CountryTo cityEnum;
}
