/*
 * Enum of gender types: unisex, male or female.
 */
using UnityEngine;

public enum EntityGenderType
{
    unisex,
    male,
    female
}
