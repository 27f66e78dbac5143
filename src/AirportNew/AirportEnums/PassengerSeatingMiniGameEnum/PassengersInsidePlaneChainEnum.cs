/*
 * Seating level stages in declaration order: before a choice, after it, and end of level.
 */
namespace AirportNew.AirportEnums.PassengerSeatingMiniGameEnum
{
    public enum PassengersInsidePlaneChainEnum
    {
        BEFORE_CHOSE,
        AFTER_CHOSE,
        END_OF_LEVEL,
    }
}
