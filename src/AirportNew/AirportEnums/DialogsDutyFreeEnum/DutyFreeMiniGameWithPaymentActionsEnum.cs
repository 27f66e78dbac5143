/*
 * Single action identifier for the duty-free mini game with payment, valued 0.
 */
namespace AirportNew.AirportEnums.DialogsDutyFreeEnum
{
    public enum DutyFreeMiniGameWithPaymentActionsEnum
    {
        LOAD_NEXT_LEVEL_WHERE_CHARACTER_WITH_BOUGHT_ITEM
    }
}
