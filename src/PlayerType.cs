/*
 * Enums of player and passenger characters, plus sound callback delegate types that take a
 * SoundTrack, some also with a time offset, an end flag and a clip.
 */
using UnityEngine;


public enum PlayerType
{
    pEpa,
    george,
    mama,
    pApa,
    other,
    nonHippoCharacter
}

public enum Passanger
{
    Papa,
    Mama,
    George,
    Peppa,
    Leo_Grandpa,
    Racoon
}

public delegate void CompleteSound(SoundTrack track, float time_offset);
public delegate void DestroySound(SoundTrack track, bool atEndOfSound, float time_offset, AudioClip _clip);
public delegate void ProcessingSound(SoundTrack track);
