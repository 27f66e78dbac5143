/*
 * Dispatch table from PI_ActionsEnum to callbacks: SetAction registers a callback under the enum
 * read from a container, and InvokeLoadLevelAndOtherActions looks that enum up and runs its
 * callback.
 */
using System;
using System.Collections.Generic;
using AirportNew.GamesInsidePlane.PreflightInspection;
using AirportNew.TypeOfActionsEnumContainer;

public class PI_Intermediary : AirportNew.CommonAbstractClasses.AIntermediary
{
	private PI_LevelController _levelController;
	private Dictionary<PI_ActionsEnum, Action> _actionsContainer;
	
	public PI_Intermediary(PI_LevelController levelController)
	{
		_levelController = levelController;
		_actionsContainer = new Dictionary<PI_ActionsEnum, Action>();
	}
	
	public PI_Intermediary(PI_LevelController levelController, Dictionary<PI_ActionsEnum, Action> actionsContainer)
	{
		_levelController = levelController;
		_actionsContainer = actionsContainer;
	}

	public override void InvokeLoadLevelAndOtherActions(ITypeOfActionsEnumContainer container)
	{
		var action = (container as PI_ActionsEnumContainer).GetActionEnum();
		// Throws KeyNotFoundException if nothing was registered for this enum.
		_actionsContainer[action]();
	}

	public override void SetAction(ITypeOfActionsEnumContainer container, Action action)
	{
		var containerAction = (container as PI_ActionsEnumContainer).GetActionEnum();
		// Dictionary.Add throws ArgumentException if this enum is already registered.
		_actionsContainer.Add(containerAction, action);
	}
}
