/*
 * Enum of item kinds; members are numbered from 0 in declaration order, so inserting one mid-list
 * shifts the stored values of all later members.
 */
using UnityEngine;

public enum Items
{
    Glasses,
    Newspaper,
    Camera,
    AlarmClock,
    Costume,
    Passports,
    Flashlight,
    Thongs,
    Dress,
    Hat,
    Shoes,
    Necklace,
    Handbag,
    Towel,
    Binoculars,
    Laptop,
    Umbrella,
    Bear,
    SwimmingSuit,
    Circle,
    Panama,
    Ball,
    Phone,
    Markers,
    Ship,
    Notebook,
    Bucket,
    Shovel,
    Dinosaur,
    Earplugs,
    Shorts,
    Car
}
