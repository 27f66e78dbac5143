/*
 * Enum of item kinds, with Food fixed at 0, plus a serializable entry giving one kind a sprite and
 * scale.
 */
using UnityEngine;

public enum HarmfulItem
{
    Food = 0,
    Milk,
    Pled,
    Magazine,
    Toy
}
  
  

[System.Serializable]
public struct ItemSet
{
    public HarmfulItem type;
    public Sprite sprite;
    public Vector2 scale;
}
