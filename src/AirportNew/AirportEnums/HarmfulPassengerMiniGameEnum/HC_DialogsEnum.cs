/*
 * Dialog keys for the harmful-passenger game; UNDETERMINED (0) is the value of an unset field.
 */
namespace AirportNew.AirportEnums.HarmfulPassengerMiniGameEnum
{
    public enum HC_DialogsEnum
    {
        UNDETERMINED = 0,
        FLYING_HIGH,
        MANY_ADVENTURES_AWAIT,
    }
}
