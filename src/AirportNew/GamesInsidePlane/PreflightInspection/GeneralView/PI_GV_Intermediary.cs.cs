/*
 * Maps each PI_GV_ActionsEnum key to one Action: SetAction registers an action under the key read
 * from a container, and a panel later passes a container holding a key so the matching action
 * runs.
 */
using System;
using Zenject;
using System.Collections.Generic;
using AirportNew.CommonAbstractClasses;
using AirportNew.TypeOfActionsEnumContainer;

namespace AirportNew.GamesInsidePlane.PreflightInspection.GeneralView {

	public class PI_GV_Intermediary : AIntermediary {

		private PI_GV_LevelController _levelController;
		private Dictionary<PI_GV_ActionsEnum, Action> _actionsContainer;

		public PI_GV_Intermediary(PI_GV_LevelController levelController) {
			_levelController = levelController;
			_actionsContainer = new Dictionary<PI_GV_ActionsEnum, Action>();
		}
		public PI_GV_Intermediary(PI_GV_LevelController levelController, Dictionary<PI_GV_ActionsEnum, Action> actionsContainer) {
			_levelController = levelController;
			_actionsContainer = actionsContainer;
		}
		public override void InvokeLoadLevelAndOtherActions(ITypeOfActionsEnumContainer container) {
			// The as cast yields null for any container other than PI_GV_ActionsEnumContainer, so
			// such a call throws NullReferenceException, and a key never registered throws
			// KeyNotFoundException.
			PI_GV_ActionsEnum key = (container as PI_GV_ActionsEnumContainer).GetActionEnum();
			_actionsContainer[key](); //поиск action по ключу.
		}
		public override void SetAction(ITypeOfActionsEnumContainer container, Action action) {
			PI_GV_ActionsEnum key = (container as PI_GV_ActionsEnumContainer).GetActionEnum();
			// Add throws ArgumentException if the key is already present, so each action can be
			// registered only once.
			_actionsContainer.Add(key, action);
		}
	}
}
