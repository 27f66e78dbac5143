/*
 * Fasten-belts actions: the already-fastened dialog, the counter increment and all passengers
 * fastened, valued 0 to 2.
 */
namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public enum SM_FB_ActionsEnum
    {
        STEWARDESS_DIALOG_THIS_PASSENGER_IS_ALREADY_FASTEN,
        INCREMENT_COUNTER_OF_FASTEN_UNITS,
        ALL_PASSENGERS_ARE_FASTEN
    }
}
