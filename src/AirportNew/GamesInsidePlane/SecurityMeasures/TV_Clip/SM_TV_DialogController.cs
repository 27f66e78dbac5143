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

            return _dialog.GetTimeOfDialog();
        }

        protected override ADialog GetDialog(ITypeOfDialogEnumContainer dialogEnumContainer)
        {
            AirportEnums.SecurityMeasuresEnum.SM_DialogsEnum dialog = (dialogEnumContainer as SM_DialogEnumContainer).GetSecurityMeasuresDialogEnum();
            ADialog selectedDialog = _dialogContainer[dialog];

            return selectedDialog;
        }

        protected override void SetDialogsInContainer()
        {
            _dialogContainer.Add(AirportEnums.SecurityMeasuresEnum.SM_DialogsEnum.GLAD_TO_SEE_YOU, new SM_TV_StewardeGladToSeeYouDialog(_soundManager, _stewardess));
            _dialogContainer.Add(AirportEnums.SecurityMeasuresEnum.SM_DialogsEnum.CLOSE_BELTS, new SM_TV_StewardessCloseBelts(_soundManager, _stewardess, _iconsController));
            _dialogContainer.Add(AirportEnums.SecurityMeasuresEnum.SM_DialogsEnum.DISABLE_CELL_PHONES, new SM_TV_StewardessDisableCellPhones(_soundManager, _stewardess, _iconsController));
            _dialogContainer.Add(AirportEnums.SecurityMeasuresEnum.SM_DialogsEnum.NO_SMOKING, new SM_TV_StewardessNoSmoking(_soundManager, _stewardess, _iconsController));
            _dialogContainer.Add(AirportEnums.SecurityMeasuresEnum.SM_DialogsEnum.OBEY_THE_STEWARDESS, new SM_TV_StewardessObeyTheStewardess(_soundManager, _stewardess, _iconsController));
            _dialogContainer.Add(AirportEnums.SecurityMeasuresEnum.SM_DialogsEnum.HAPPY_FLYING, new SM_TV_StewardessHappyFlying(_soundManager, _stewardess, _iconsController));
        }

        #endregion
    }
}
