/*
 * Feed-passengers level stages; UNDETERMINED is 0, so a value that was never assigned reads as
 * unset.
 */
namespace AirportNew.AirportEnums.FeedPassengersMiniGameEnum
{
    public enum FP_ChainEnum
    {
        UNDETERMINED = 0,
        START_LEVEL,
        CHANGE_PRODUCTS,
        END_OF_LEVEL
    }
}
