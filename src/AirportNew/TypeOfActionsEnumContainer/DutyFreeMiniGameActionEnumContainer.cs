/*
 * Carries one in-shop duty-free mini-game action. The setter stores it, the getter returns it, and
 * before any set it holds the enum's default value.
 */
using AirportNew.AirportEnums.DialogsDutyFreeEnum;

namespace AirportNew.TypeOfActionsEnumContainer
{
    public class DutyFreeMiniGameActionEnumContainer : ITypeOfActionsEnumContainer
    {
        private DutyFreeInShopMimiGameActionsEnum _typeOfAction;

        public void SetDutyFreeActionsEnum(DutyFreeInShopMimiGameActionsEnum action)
        {
            _typeOfAction = action;
        }

        public DutyFreeInShopMimiGameActionsEnum GetDutyFreeMiniGameDialogEnum()
        {
            return _typeOfAction;
        }
    }
}
