/*
 * Four dialog keys for the duty-free mini game, valued 0 to 3 in order.
 */
namespace AirportNew.AirportEnums.DialogsDutyFreeMiniGameEnum
{
    public enum DialogsDutyFreeMiniGameEnum
    {
        INIT_PHRASE,
        GOOD_CHOICE,
        NOT_PRODUCT_YOU_WANT_BUY,
        PAY_FOR_PRODUCT
    }
}
