/*
 * A clickable item tagged with the harmful-item type that wishes are matched against.
 */
using AirportNew.AirportEnums;
using UnityEngine;

public class MyItem : ItemBase {
    public HarmfulItem type;
}
