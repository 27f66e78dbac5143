/*
 * Six dialog keys for the passenger-seating game, from the seat instructions to the all-seated and
 * wrong-suitcase lines, valued 0 to 5.
 */
namespace AirportNew.AirportEnums.PassengerSeatingMiniGameEnum 
{
    public enum DialogsPassengerSeatingMiniGameEnum
    {
        TAKE_YOUR_PLACE_IN_CABIN_FULL,
        TAKE_YOUR_PLACE_IN_CABIN_SHORT,
        NOT_YOUR_PLACE,
        NOW_GO_TO_YOUR_SEAT,
        ALL_PASSENGERS_ON_PLACES,
        SUITCASES_LIE_WRONG
    }
}
