/*
 * Lists the dialog cues of the belt-fastening mini-game as enum members; their order fixes each
 * member's integer value, from 0 to 4.
 */
namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public enum SM_FB_DialogsEnum
    {
        NOT_ALL_PASSENGERS_FASTEN_THE_BELTS,
        LETS_FASTEN_PASSENGERS_WHO_DONT_DO_THIS,
        CLICK_RED_BUTTONS,
        THIS_PASSENGER_IS_ALREADY_FASTEN,
        OUR_PLANE_IS_READY_TO_FLIGHT
    }
}
