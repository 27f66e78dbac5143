/*
 * Serializable struct pairing a destination country value with a Transform.
 */
using UnityEngine;

[System.Serializable]
public struct CountryToInfoExtend

{
    public CountryTo cityEnum;
    public Transform target;
	}
