/*
 * Maps passenger seating action values to callbacks. Callers bind each action once with SetAction
 * and trigger it with InvokeLoadLevelAndOtherActions, in both cases passing a container that
 * carries the action value.
 */
using AirportNew.CommonAbstractClasses;
using System;
using System.Collections.Generic;
using AirportNew.TypeOfActionsEnumContainer;
using AirportNew.TypeOfActionsEnumContainer.InsidePlane;
using AirportNew.AirportEnums.PassengerSeatingMiniGameEnum;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public class PassengersSeatingMiniGameIntermediary : AIntermediary
    {
        private Dictionary<PassengersInsidePlaneActionsEnum, Action> _actionsContainer;
        public PassengersSeatingMiniGameIntermediary()
        {
            _actionsContainer = new Dictionary<PassengersInsidePlaneActionsEnum, Action>();
        }

        public PassengersSeatingMiniGameIntermediary(Dictionary<PassengersInsidePlaneActionsEnum, Action> actionsContainer)
        {
            _actionsContainer = actionsContainer;
        }

        public override void InvokeLoadLevelAndOtherActions(ITypeOfActionsEnumContainer container) //use PassengersSeatingMiniGameActionsEnumContainer (inheritance)
        {
            // A container that is not a PassengersSeatingMiniGameActionsEnumContainer makes the
            // as-cast yield null and the call throw. An action with no binding throws
            // KeyNotFoundException.
            PassengersInsidePlaneActionsEnum action = (container as PassengersSeatingMiniGameActionsEnumContainer).GetAction();
            _actionsContainer[action].Invoke();
        }


        public override void SetAction(ITypeOfActionsEnumContainer container, Action action) //use PassengersSeatingMiniGameActionsEnumContainer (inheritance)
        {
            PassengersInsidePlaneActionsEnum detector = (container as PassengersSeatingMiniGameActionsEnumContainer).GetAction();
            // Dictionary.Add throws when the same action is bound twice, so a second registration
            // cannot replace the first.
            _actionsContainer.Add(detector, action);
        }
    }
}
