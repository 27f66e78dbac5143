using System;
using FenveFen;
using AirportNew.AirportEnums;
using AirportNew.TypeOfActionsEnumContainer;
using AirportNew.CommonAbstractClasses;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    /// <summary>
    /// It like mediator which controlled interaction between some classes.
    /// </summary>
    public class SM_FB_Intermediary : AIntermediary
    {
        private readonly I_SM_FB_LevelController _levelController;

        private System.Collections.Generic.Dictionary<SM_FB_ActionsEnum, System.Action> _actionsContainer;



        public SM_FB_Intermediary(I_SM_FB_LevelController levelController)
        {
            _levelController = levelController;
            _actionsContainer = new System.Collections.Generic
                .Dictionary<SM_FB_ActionsEnum, System.Action>();
        }



        public SM_FB_Intermediary(I_SM_FB_LevelController levelController,
                                  System.Collections.Generic.Dictionary<SM_FB_ActionsEnum, System.Action> actionsContainer)
        {
            _levelController = levelController;
            _actionsContainer = actionsContainer;
        }



        /// <summary>
        /// Invoke response of action, for example LoadLevel.
        /// </summary>
        public override void InvokeLoadLevelAndOtherActions(ITypeOfActionsEnumContainer container)
        {
            // Get enum of action which need to be invoke.
            SM_FB_ActionsEnum action = (container as SM_FB_ActionsEnumContainer).GetActionEnum();

            // Take action from action's container.
            _actionsContainer[action].Invoke();
        }


        /// <summary>
        /// Set new action of inner action container.
        /// </summary>
        public override void SetAction(ITypeOfActionsEnumContainer container, System.Action action)
        {
            // Get enum of action which need to be invoke.
            SM_FB_ActionsEnum action_enum = (container as SM_FB_ActionsEnumContainer).GetActionEnum();

            // Add action to the action container.
            _actionsContainer.Add(action_enum, action);
        }



        /// <summary>
        /// Call method in witch seating would be fasten,
        /// and passenger is invest gravity.
        /// </summary>
        public void FastenBeltOnPassenger(int indexOfPassenger)
        {
            _levelController.FastenBeltOnPassenger(indexOfPassenger);
        }
    }
}
