/*
 * Maps in-shop tap game action values to callbacks. The level controller registers one callback
 * per action, and the tap controller triggers them by passing a container that holds the action
 * value.
 */
using AirportNew.CommonAbstractClasses;
using System;
using System.Collections.Generic;
using AirportNew.TypeOfActionsEnumContainer;
using AirportNew.AirportEnums.DialogsDutyFreeEnum;

namespace AirportNew.DutyFreeMiniGame
{
    public class DutyFreeMiniGameIntermediary : AIntermediary
    {
        private Dictionary<DutyFreeInShopMimiGameActionsEnum, Action> _actionsContainer;

        public DutyFreeMiniGameIntermediary(Dictionary<DutyFreeInShopMimiGameActionsEnum, Action> actionsContainer)
        {
            _actionsContainer = actionsContainer;
        }
        public DutyFreeMiniGameIntermediary()
        {
            _actionsContainer = new Dictionary<DutyFreeInShopMimiGameActionsEnum, Action>();
        }

        public override void InvokeLoadLevelAndOtherActions(ITypeOfActionsEnumContainer container) //use DutyFreeMiniGameActionEnumContainer (inheritance)
        {
            // The container must be a DutyFreeMiniGameActionEnumContainer, because any other type
            // makes the as-cast yield null and the call throw. An action that was never registered
            // throws KeyNotFoundException.
            DutyFreeInShopMimiGameActionsEnum detector = (container as DutyFreeMiniGameActionEnumContainer).GetDutyFreeMiniGameDialogEnum();
            _actionsContainer[detector].Invoke();
        }


        public override void SetAction(ITypeOfActionsEnumContainer container, Action action) //use DutyFreeMiniGameActionEnumContainer (inheritance)
        {
            DutyFreeInShopMimiGameActionsEnum detector = (container as DutyFreeMiniGameActionEnumContainer).GetDutyFreeMiniGameDialogEnum();
            // Dictionary.Add throws if the same action is registered twice, so each action value
            // can be set only once per instance.
            _actionsContainer.Add(detector, action);
        }
    }
}
