/*
 * Serializable pairing of a colour name string with a sprite, editable in the Inspector as one
 * list entry.
 */
using UnityEngine;

[System.Serializable]
public class HackContainerLikeDictionary
{
    public string collor;
    public Sprite sprite;
}
