/*
 * Carries one duty-free mini-game-with-payment action, fixed when the container is built. There is
 * no setter, so a different action needs a new container.
 */
using AirportNew.AirportEnums.DialogsDutyFreeEnum;

namespace AirportNew.TypeOfActionsEnumContainer
{
    public class DutyFreeMiniGameWithPaymentActionEnumContainer : ITypeOfActionsEnumContainer
    {
        private DutyFreeMiniGameWithPaymentActionsEnum _typeOfAction;

        public DutyFreeMiniGameWithPaymentActionEnumContainer(DutyFreeMiniGameWithPaymentActionsEnum action)
        {
            _typeOfAction = action;
        }

        public DutyFreeMiniGameWithPaymentActionsEnum GetDutyFreeMiniGameWithPaymentEnum()
        {
            return _typeOfAction;
        }
    }
}
