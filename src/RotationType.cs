/*
 * Enum that chooses a clockwise or counter-clockwise rotation direction.
 */
using UnityEngine;


public enum RotationType
{
    ClockWise,
    CounterClockWise
}
