/*
 * Mutable holder that carries one PI_ActionsEnum through the ITypeOfActionsEnumContainer
 * interface; the parameterless constructor leaves it at default(PI_ActionsEnum) until
 * SetActionEnum is called.
 */
using AirportNew.TypeOfActionsEnumContainer;

namespace AirportNew.GamesInsidePlane.PreflightInspection
{
	public class PI_ActionsEnumContainer : ITypeOfActionsEnumContainer
	{
		private PI_ActionsEnum _typeOfAction;

		public PI_ActionsEnumContainer()
		{
			
		}
		
		public PI_ActionsEnumContainer(PI_ActionsEnum action)
		{
			_typeOfAction = action;
		}
		
		public void SetActionEnum(PI_ActionsEnum action)
		{
			_typeOfAction = action;
		}

		public PI_ActionsEnum GetActionEnum()
		{
			return _typeOfAction;
		}
	}
}
