/*
 * Dialog keys for the feed-passengers game; UNDETERMINED takes 0, so an unassigned field holds it
 * rather than a real dialog.
 */
namespace AirportNew.AirportEnums.FeedPassengersMiniGameEnum
{
    public enum FP_DialogsEnum
    {
        UNDETERMINED = 0,
        TAP_ONLY_WANTS_PRODUCT,
        ATTENTION_GIVE_OTHER_PRODUCTS,
        PASSENGER_SATISFIED,
        PASSENGER_WANTED_ANOTHER,
        WISH_GOOD_FLIGHT,
    }
}
