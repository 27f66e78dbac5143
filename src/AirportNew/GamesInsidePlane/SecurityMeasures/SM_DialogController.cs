/*
 * Holds the security-measures dialogs keyed by SM_DialogsEnum and starts one on request:
 * StartDialog looks up the dialog, runs the inherited DialogCoroutine and returns the dialog's
 * duration. InitSoundManager and InitStewardess must be called before Start, because Start builds
 * the dialogs with whatever values those fields hold at that moment.
 */
using AirportNew.AirportEnums.SecurityMeasuresEnum;
using AirportNew.CommonAbstractClasses;
using System.Collections.Generic;
using UnityEngine;
using AirportNew.Character;
using AirportNew.SoundManager;

namespace AirportNew.GamesInsidePlane.SecurityMeasures {
    public class SM_DialogController : ADialogController, I_SM_DialogControllerInitData {

        private ACharacter _stewardess; 

		private readonly Dictionary<SM_DialogsEnum, ADialog> _dialogContainer = new Dictionary<SM_DialogsEnum, ADialog>();

		#region CallBacks

		protected override void Start() {
			SetDialogsInContainer();
			base.Start();
		}
		#endregion
		#region AssertVaribles

		public override void AssertVariables() {
		}
		#endregion

		public void InitSoundManager(ISoundManager soundManager) {
			_soundManager = soundManager;
		}
		public void InitStewardess(ACharacter stewardess) {
			_stewardess = stewardess;
		}
		#region StartDialog

		public override float StartDialog(TypeOfDialogEnumContainer.ITypeOfDialogEnumContainer dialogEnumContainer) {
			_dialog = GetDialog(dialogEnumContainer);
			StartCoroutine(DialogCoroutine());
			return _dialog.GetTimeOfDialog();
		}
		protected override ADialog GetDialog(TypeOfDialogEnumContainer.ITypeOfDialogEnumContainer dialogEnumContainer) {
			// A container of another type makes the as cast null and throws
			// NullReferenceException; only CLOSE_BELTS_OUR_PLANE_GO_ON_RUNWAY is registered, so
			// any other key throws KeyNotFoundException.
			SM_DialogsEnum key = (dialogEnumContainer as TypeOfDialogEnumContainer.GamesInsidePlane.SecurityMeasures.SM_DialogEnumContainer).GetSecurityMeasuresDialogEnum();
			ADialog dialog = _dialogContainer[key];
			return dialog;
		}
		#endregion
		#region SetDialogInitializer

		protected override void SetDialogsInContainer() {
			_dialogContainer.Add(SM_DialogsEnum.CLOSE_BELTS_OUR_PLANE_GO_ON_RUNWAY, new SM_StewardessCloseBeltsOurPlaneGoOnRunway(_soundManager, _stewardess));
		}
		#endregion
	}
}
