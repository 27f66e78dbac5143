/*
 * Serializable entry pairing a FamilyEnum value with a list of item sprites.
 */
using AirportNew.AirportEnums.DialogsDutyFreeEnum;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public struct PersonData
{
    public FamilyEnum type;
    public List<Sprite> itemForPerson;
}
