/*
 * Enum of four ordered distance steps, numbered 0 to 3.
 */
namespace AirportEnums.Distance {
    public enum Distance1 {
        firstDistance,
        secondDistance,
        thirDistance,
        fourthDistance
    }
}
