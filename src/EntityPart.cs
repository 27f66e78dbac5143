/*
 * Enum of body parts: head, body, leg and hand.
 */
using UnityEngine;

public enum EntityPart
{
    Head,
    Body,
    Leg,
    Hand
}
