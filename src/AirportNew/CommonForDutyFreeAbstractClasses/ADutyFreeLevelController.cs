/*
 * Runs a level's chain of functions as a coroutine. Each link executes and returns how many
 * seconds to wait before the next one runs. Once every link has run, the chain reference is
 * dropped.
 */
using System.Collections;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using UnityEngine;

namespace AirportNew.CommonForDutyFreeAbstractClasses
{
	public abstract class ADutyFreeLevelController : ABaseLevelController
	{
		protected AChainOfFunctions _chainOfFunct;
		protected IDialogController _dialogController;

		protected IEnumerator StartLevelActions()
		{
			while(_chainOfFunct.IsAllLinksOfChainExecuted() == false)
			{
				var time = _chainOfFunct.ExecuteLinkOfChainAndPrepareNextLink();
				yield return new WaitForSeconds(time);
			}

			_chainOfFunct = null;
		}
	}
}
