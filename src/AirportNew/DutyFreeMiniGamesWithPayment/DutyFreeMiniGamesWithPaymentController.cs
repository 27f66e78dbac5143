/*
 * The controller of the pay scenes of the shop: it hands the sound manager to the scene's payment
 * instrument and, when the payment ends, asks the intermediary to load the next level: back to the
 * mini game in the shop, where the character comes with the bought item. The parameters saved
 * between the scenes are left as they are.
 */
using System;
using AirportNew.AirportEnums.DialogsDutyFreeEnum;
using AirportNew.CommonAbstractClasses;
using AirportNew.DutyFreeMiniGame;
using AirportNew.SoundManager;
using AirportNew.TypeOfActionsEnumContainer;
using FenveFen;
using UnityEngine;
using Zenject;

namespace AirportNew.DutyFreeMiniGamesWithPayment
{
	public class DutyFreeMiniGamesWithPaymentController : ABaseController, IPaymentInstrumentMiniGamesWithPaymentController
	{
		[SerializeField]
		private APaymentInstrument _paymentInstrument;

		private AIntermediary _intermediary;
		private DutyFreeMiniGameWithPaymentActionEnumContainer _actionEnumContainer;

		[Inject]
		public void Constructor( ISoundManager soundManager)
		{
			soundManager.LoadSoundResources();
			SetSoundManager( soundManager);

			_actionEnumContainer = new DutyFreeMiniGameWithPaymentActionEnumContainer( DutyFreeMiniGameWithPaymentActionsEnum.LOAD_NEXT_LEVEL_WHERE_CHARACTER_WITH_BOUGHT_ITEM);
			DutyFreePaymentMiniGamesIntermediary intermediary = new DutyFreePaymentMiniGamesIntermediary();
			intermediary.SetAction( _actionEnumContainer, LoadLevelWhereCharacterWithBoughtItem);
			SetIntermediaryIvoker( intermediary);
		}

		public void SetSoundManager( ISoundManager soundManager)
		{
			_paymentInstrument.SetSoundManager( soundManager);
		}

		public void SetIntermediaryIvoker( AIntermediary intermediary)
		{
			_intermediary = intermediary;
			_paymentInstrument.SetMethodToInvokeWhenGameEnd( () => _intermediary.InvokeLoadLevelAndOtherActions( _actionEnumContainer));
		}

		private void LoadLevelWhereCharacterWithBoughtItem()
		{
			SceneLoader.Instance.SwitchToScene( Scenes.DutyFreeMiniGame);
		}

		public override void AssertVariables(){}
	}
}
