/*
 * Mutable holder for one PI_GV_ActionsEnum value, passed as ITypeOfActionsEnumContainer so the
 * intermediary can read which action key to run; if the value is never set, it stays the enum's
 * zero value.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection.GeneralView {

	public class PI_GV_ActionsEnumContainer : TypeOfActionsEnumContainer.ITypeOfActionsEnumContainer {

		private PI_GV_ActionsEnum _typeOfAction;

		public PI_GV_ActionsEnumContainer() { }

		public PI_GV_ActionsEnumContainer(PI_GV_ActionsEnum action) {
			_typeOfAction = action;
		}
		public void SetActionEnum(PI_GV_ActionsEnum action) {
			_typeOfAction = action;
		}
		public PI_GV_ActionsEnum GetActionEnum() {
			return _typeOfAction;
		}
	}
}
