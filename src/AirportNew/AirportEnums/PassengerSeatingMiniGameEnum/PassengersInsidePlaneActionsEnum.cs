/*
 * Seating action identifiers: two dialog reactions, sending a passenger to the seat, and stopping
 * prompts.
 */
namespace AirportNew.AirportEnums.PassengerSeatingMiniGameEnum
{
    public enum PassengersInsidePlaneActionsEnum
    {
        NOT_YOUR_PLACE_DIALOG_ACTION,
        CAN_TAKE_PLACE_DIALOG_ACTION,
        PASSENGER_GO_TO_HIS_PLACE_ACTION,
        STOP_PROMPTS
    }
}
