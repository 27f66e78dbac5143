/*
 * Maps payment mini game action values to callbacks. Callers register an action with SetAction and
 * fire it with InvokeLoadLevelAndOtherActions, in both cases passing a container that carries the
 * action value.
 */
using AirportNew.CommonAbstractClasses;
using System;
using System.Collections.Generic;
using AirportNew.TypeOfActionsEnumContainer;
using AirportNew.AirportEnums.DialogsDutyFreeEnum;

namespace AirportNew.DutyFreeMiniGame
{
    public class DutyFreePaymentMiniGamesIntermediary : AIntermediary
    {
        private Dictionary<DutyFreeMiniGameWithPaymentActionsEnum, Action> _actionsContainer;

        public DutyFreePaymentMiniGamesIntermediary(Dictionary<DutyFreeMiniGameWithPaymentActionsEnum, Action> actionsContainer)
        {
            _actionsContainer = actionsContainer;
        }
        public DutyFreePaymentMiniGamesIntermediary()
        {
            _actionsContainer = new Dictionary<DutyFreeMiniGameWithPaymentActionsEnum, Action>();
        }

        public override void InvokeLoadLevelAndOtherActions(ITypeOfActionsEnumContainer container) //use DutyFreeMiniGameWithPaymentActionEnumContainer (inheritance)
        {
            // A container of any type other than DutyFreeMiniGameWithPaymentActionEnumContainer
            // makes the as-cast yield null and the call throw. An action that was never registered
            // throws KeyNotFoundException.
            DutyFreeMiniGameWithPaymentActionsEnum detector = (container as DutyFreeMiniGameWithPaymentActionEnumContainer).GetDutyFreeMiniGameWithPaymentEnum();
            _actionsContainer[detector].Invoke();
        }


        public override void SetAction(ITypeOfActionsEnumContainer container, Action action) //use DutyFreeMiniGameWithPaymentActionEnumContainer (inheritance)
        {
            DutyFreeMiniGameWithPaymentActionsEnum detector = (container as DutyFreeMiniGameWithPaymentActionEnumContainer).GetDutyFreeMiniGameWithPaymentEnum();
            // Dictionary.Add throws on a second registration of the same action value, so each
            // action can be bound once per instance.
            _actionsContainer.Add(detector, action);
        }

    }
}
