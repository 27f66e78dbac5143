/*
 * Enum of origin countries, and a serializable struct pairing one country with a Transform.
 */
using UnityEngine;

public enum CountryFrom
{
    Poland,
    France,
    Germany,
}

[System.Serializable]
public struct CountryFromInfoExtend
{
    public CountryFrom cityEnum;
    public Transform target;
}
