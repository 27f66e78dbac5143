/*
 * Eight colour values, numbered 0 (ORANGE) to 7 (GRAY) in declaration order.
 */
namespace AirportNew.AirportEnums
{
    public enum ColorsEnum
    {
        ORANGE,
        YELLOW,
        GREEN,
        BLUE_LIGHT,
        BLUE_DARK,
        VIOLET,
        BLACK,
        GRAY
    }
}
