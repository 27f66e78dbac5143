/*
 * Action identifiers for the in-shop mini game: two dialog actions and a stop for prompts.
 */
namespace AirportNew.AirportEnums.DialogsDutyFreeEnum
{
    public enum DutyFreeInShopMimiGameActionsEnum 
    {
        NOT_YOUR_ITEM_DIALOG_ACTION,
        CAN_PAY_DIALOG_ACTION,
        STOP_PROMPTS
    }
}
