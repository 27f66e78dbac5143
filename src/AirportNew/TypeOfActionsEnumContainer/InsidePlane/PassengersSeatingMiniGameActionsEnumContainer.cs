/*
 * Carries one in-plane passengers action for the seating mini-game. SetDutyFreeActionsEnum stores
 * it, GetAction returns it, and until it is set it holds the enum's default value.
 */
using AirportNew.AirportEnums.PassengerSeatingMiniGameEnum;

namespace AirportNew.TypeOfActionsEnumContainer.InsidePlane
{
    public class PassengersSeatingMiniGameActionsEnumContainer : ITypeOfActionsEnumContainer
    {
        private PassengersInsidePlaneActionsEnum _typeOfAction;

        public void SetDutyFreeActionsEnum(PassengersInsidePlaneActionsEnum action)
        {
            _typeOfAction = action;
        }

        public PassengersInsidePlaneActionsEnum GetAction()
        {
            return _typeOfAction;
        }
    }
}
