/*
 * Plays duty-free dialogs chosen by enum. The dialog table is built lazily on the first
 * StartDialog call, so SetPeppa, PeppaAdjuster and the sound manager must be set before then,
 * because PeppaStartDialog keeps the values it is constructed with. StartDialog starts the chosen
 * dialog's coroutine and returns its duration for the caller to wait.
 */
using System.Collections.Generic;
using AirportNew.CommonAbstractClasses;
using AirportNew.Character;
using AirportNew.AirportEnums.DialogsDutyFreeEnum;
using AirportNew.TypeOfDialogEnumContainer;

namespace AirportNew.DutyFreeGoToShop
{
	public class DutyFreeDialogController : ADialogController
	{
		private ACharacter _peppa;
		Dictionary< DialogsDutyFreeEnum, ADialog> _dialogContainer;

		public EyesAdjuster PeppaAdjuster;
		
		protected override void Start()
		{
			_dialogContainer = new Dictionary< DialogsDutyFreeEnum, ADialog>();
		}
		
		public override float StartDialog( ITypeOfDialogEnumContainer dialogEnumContainer)
		{
			if( _dialogContainer.Count == 0)
				SetDialogsInContainer();
			_dialog = GetDialog( dialogEnumContainer);
			
			StartCoroutine( DialogCoroutine());
			
			return _dialog.GetTimeOfDialog();
		}

		public sealed override void AssertVariables()
		{
		}
		
		public void SetPeppa( Peppa peppa)
		{
			_peppa = peppa;
		}
		
		protected override ADialog GetDialog( ITypeOfDialogEnumContainer dialogEnumContainer)
		{
			// A container of another type makes the as-cast null and throws here, and an enum
			// value not added in SetDialogsInContainer throws KeyNotFoundException.
			DialogsDutyFreeEnum dutyFreeDialogEnum = ( dialogEnumContainer as DutyFreeDialogEnumContainer).GetDutyFreeDialogEnum();
			ADialog returnDialog = _dialogContainer[ dutyFreeDialogEnum];
			return returnDialog;
		}
		
		protected sealed override void SetDialogsInContainer()
		{
			_dialogContainer.Add( DialogsDutyFreeEnum.START_DIALOG_ABOUT_SOUVENIRS, new PeppaStartDialog( _soundManager, _peppa, PeppaAdjuster));
		}
	}
}
