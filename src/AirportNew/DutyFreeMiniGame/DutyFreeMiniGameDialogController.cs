/*
 * Holds the mini-game's seller dialogs, keyed by dialog type, and starts them on request. Awake
 * creates the empty map. SetPhrases and SetPumaSeller must be called before InitDialogController,
 * because the dialogs take those values when they are built. StartDialog resets the chosen dialog,
 * runs it in a coroutine and returns its length, so the caller can wait.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums;
using DialogsDutyFreeMiniGameEnum = AirportNew.AirportEnums.DialogsDutyFreeMiniGameEnum;
using AirportNew.CommonAbstractClasses;
using AirportNew.TypeOfDialogEnumContainer;
using UnityEngine;

namespace AirportNew.DutyFreeMiniGame
{
	public class DutyFreeMiniGameDialogController
		: ADialogController
	{
		private Dictionary<DialogsDutyFreeMiniGameEnum.DialogsDutyFreeMiniGameEnum, ADialog>
			_dialogContainer;

		private Character.ACharacter _pumaSeller;
		
		private string _firstPharase;
		private string _nameOfItemToBuy;

		private void Awake()
		{
			_dialogContainer = new Dictionary<DialogsDutyFreeMiniGameEnum.DialogsDutyFreeMiniGameEnum, ADialog>();
		}

		public override float  StartDialog(ITypeOfDialogEnumContainer dialogEnumContainer)
		{
			// Stops any dialog coroutine still running, so two dialogs never play at once.
			StopAllCoroutines();
			_dialog = GetDialog(dialogEnumContainer);

			StartCoroutine(DialogCoroutine());
			return _dialog.GetTimeOfDialog();
		}
		
		
		public void InitDialogController()
		{
			SetDialogsInContainer();
		}

		public void SetPhrases(string firstPharase, string nameOfItemToBuy)
		{
			_firstPharase = firstPharase;
			_nameOfItemToBuy = nameOfItemToBuy;
		}

		public sealed override void AssertVariables()
		{
		}
		
		public void SetPumaSeller(Character.PummaSeller puma)
		{
			_pumaSeller = puma;
		}
		protected override ADialog GetDialog(ITypeOfDialogEnumContainer dialogEnumContainer)
		{
			// The container must be a DutyFreeMiniGameDialogEnumContainer, and its type must
			// already be in the map, or the lookup throws.
			var dialogEnum =
				(dialogEnumContainer as DutyFreeMiniGameDialogEnumContainer).GetDutyFreeMiniGameDialogEnum();
			var dialog = _dialogContainer[dialogEnum];
			// Resets the dialog so that one replayed from the map starts from the beginning.
			dialog.SetDialogToInitialState();
			return dialog;
		}
		
		/// <summary>
		/// Dictionary.Add throws on a duplicate key, so this can run only once per controller.
		/// </summary>
		protected override void SetDialogsInContainer()
		{
			//init
			_dialogContainer.Add(DialogsDutyFreeMiniGameEnum.DialogsDutyFreeMiniGameEnum.INIT_PHRASE,
				new StartPhrasesDialog(_soundManager, _nameOfItemToBuy, _firstPharase));
			//after chose
			_dialogContainer.Add(DialogsDutyFreeMiniGameEnum.DialogsDutyFreeMiniGameEnum.GOOD_CHOICE,
				new PumaSellerGoodChoiseDialog(_soundManager, _pumaSeller));

			//wrong product
			_dialogContainer.Add(
				DialogsDutyFreeMiniGameEnum.DialogsDutyFreeMiniGameEnum.NOT_PRODUCT_YOU_WANT_BUY,
				new PumaSellerNotCorrectProductDialog(_soundManager, _pumaSeller));
			//pay
			_dialogContainer.Add(
				DialogsDutyFreeMiniGameEnum.DialogsDutyFreeMiniGameEnum.PAY_FOR_PRODUCT,
				new PumaSellerPayDialog(_soundManager, _pumaSeller));
		}
	}
}
