/*
 * Enum of destination countries, used by CountryInfo and CountryToInfoExtend.
 */
using UnityEngine;

public enum CountryTo
{
    UAE,
    Hawaii,
    Egypt,
    Cyprus,
    Miami,
    Thailand,
    SriLanka,
    Mexico,
}
