/*
 * Serializable pair of a row and a jump-off position, searched by FakeDictionary.
 */
using UnityEngine;
using AirportNew.AirportEnums;

[System.Serializable]
public class DataContainer
{
    public AirportNew.AirportEnums.PassengerSeatingMiniGameEnum.RowsEnum _row;
    public Vector3 _placeFromWillJump;
}
