/*
 * Dialog controller for the TV clip. It keeps a map from security-measures dialog enums to dialog
 * objects and runs whichever one a request names. StartDialog looks the dialog up, starts the
 * inherited DialogCoroutine and returns the dialog's total time so the caller knows how long to
 * wait. The sound manager and icons controller arrive through the init-data interface, which the
 * level controller calls during its Awake.
 */
using AirportNew.AirportEnums;
using AirportNew.Character;
using AirportNew.CommonAbstractClasses;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using AirportNew.SoundManager;
using AirportNew.TypeOfDialogEnumContainer;
using AirportNew.TypeOfDialogEnumContainer.GamesInsidePlane.SecurityMeasures;
using System.Collections.Generic;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.TV_Clip
{
    public class SM_TV_DialogController : ADialogController, I_SM_TV_DialogControllerInitData
    {
        #region CLASS VARIABLES

        [SerializeField] private ACharacter _stewardess;

        private I_SM_TV_IconsController _iconsController;

        private readonly Dictionary<AirportEnums.SecurityMeasuresEnum.SM_DialogsEnum, ADialog> _dialogContainer = new();

        #endregion



        #region CLASS METHODS

        protected override void Start()
        {
            // Fills the container before base.Start runs.
            SetDialogsInContainer();
            base.Start();
        }

        public void InitSoundManager(ISoundManager soundManager)
        {
            _soundManager = soundManager;
        }

        public void InitIconsController(I_SM_TV_IconsController iconsController)
        {
            _iconsController = iconsController;
        }

        public void SetStewardess(ACharacter stewardess)
        {
            _stewardess = stewardess;
        }

        public override void AssertVariables()
        {
        }

        public override float StartDialog(ITypeOfDialogEnumContainer dialogEnumContainer)
        {
            _dialog = GetDialog(dialogEnumContainer);
            StartCoroutine(DialogCoroutine());

            // Returns right after the coroutine starts, so the returned time is the caller's only
            // signal for when the dialog ends.
            return _dialog.GetTimeOfDialog();
        }

        protected override ADialog GetDialog(ITypeOfDialogEnumContainer dialogEnumContainer)
        {
            // The as cast gives null for any other container type, and the call on it then throws
            // NullReferenceException. An enum value with no entry in _dialogContainer throws
            // KeyNotFoundException.
            AirportEnums.SecurityMeasuresEnum.SM_DialogsEnum dialog = (dialogEnumContainer as SM_DialogEnumContainer).GetSecurityMeasuresDialogEnum();
            ADialog selectedDialog = _dialogContainer[dialog];

            return selectedDialog;
        }

        protected override void SetDialogsInContainer()
        {
        }

        #endregion
    }
}
