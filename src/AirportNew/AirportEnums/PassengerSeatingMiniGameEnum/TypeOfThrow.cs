/*
 * Throw style; UNDEFINED (0) is the value of a field before vertical or curve is set.
 */
namespace AirportNew.AirportEnums.PassengerSeatingMiniGameEnum
{
    public enum TypeOfThrow
    {
        UNDEFINED,
        VERTICAL_THROW,
        CURVE_THROW,
    }
}
