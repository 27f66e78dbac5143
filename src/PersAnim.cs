/*
 * Enums for seat animations, seat rows, belt colours and character animation states.
 */
using UnityEngine;


public enum ChairAnim
{
    Idle, 
    Belt 
}

public enum ChairRow
{
    A,
    B,
    C,
    D
}

public enum Belt
{

    Green,
    Red  
}

public enum PersAnim
{
    Idle, 
    Sit,
    Belt, 
    BecomeSad,
    Joy,
    TalkSit
}
