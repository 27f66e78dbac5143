/*
 * Runs the stewardess's spoken lines for the fasten-belts mini-game. Start builds one dialog
 * object per listed SM_FB_DialogsEnum value, each from the sound manager and stewardess set
 * beforehand. StartDialog looks one up, resets it and plays it through the base dialog coroutine.
 * InitSoundManager and InitStewardess must therefore be called before Start, since each dialog
 * keeps whatever values the fields hold when it is built.
 */
using System.Collections.Generic;

using UnityEngine;

using AirportNew.CommonAbstractClasses;
using AirportNew.Character;
using AirportNew.SoundManager;
using AirportNew.TypeOfDialogEnumContainer;
using AirportNew.TypeOfDialogEnumContainer.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public class SM_FB_DialogController : ADialogController, I_SM_FB_DialogControllerInitData
    {
        #region PRIVATE VARIABLES
        private ACharacter _stewardess;
        /// <summary>
        /// Filled once in Start; Dictionary.Add throws if the same key is added twice.
        /// </summary>
        private readonly Dictionary<SM_FB_DialogsEnum, ADialog> _dialogContainer = new Dictionary<SM_FB_DialogsEnum, ADialog>();
        #endregion

        #region UNITY METHODS
        protected override void Start()
        {
            SetDialogsInContainer();
            base.Start();
        }
        #endregion

        #region INIT
        public override void AssertVariables()
        {
        }
        #endregion

        public void InitSoundManager(ISoundManager soundManager)
        {
            _soundManager = soundManager;
        }

        public void InitStewardess(ACharacter stewardess)
        {
            _stewardess = stewardess;
        }

        public override float StartDialog(ITypeOfDialogEnumContainer dialogEnumContainer)
        {
            // Stops any coroutine running on this component, so a new dialog cuts off the one
            // before it. The return value is the new dialog's length, which callers can use as a
            // wait time.
            StopAllCoroutines();
            _dialog = GetDialog(dialogEnumContainer);
            StartCoroutine(DialogCoroutine());
            return _dialog.GetTimeOfDialog();
        }

        protected override ADialog GetDialog(ITypeOfDialogEnumContainer dialogEnumContainer)
        {
            // A container of any other type makes this cast give null, and the next line throws.
            // An enum value not added in SetDialogsInContainer makes the lookup throw
            // KeyNotFoundException.
            var typedEnumContainer = dialogEnumContainer as SM_FB_DialogEnumContainer;
            SM_FB_DialogsEnum smDialogEnum = typedEnumContainer.GetDialogEnum();
            ADialog tempDialog = _dialogContainer[smDialogEnum];
            // Dialog objects are reused between starts, so each one fetched is reset to its
            // initial state first.
            tempDialog.SetDialogToInitialState();

            return tempDialog;
        }

        #region PRIVATE METHODS
        protected override void SetDialogsInContainer()
        {
            _dialogContainer.Add(SM_FB_DialogsEnum.NOT_ALL_PASSENGERS_FASTEN_THE_BELTS,  new SM_FB_NotAllPassengersFastenTheBelts(_soundManager, _stewardess));
            _dialogContainer.Add(SM_FB_DialogsEnum.LETS_FASTEN_PASSENGERS_WHO_DONT_DO_THIS, new SM_FB_LetsFastenPassengersWhoDontDoThis(_soundManager, _stewardess));
            _dialogContainer.Add(SM_FB_DialogsEnum.CLICK_RED_BUTTONS,  new SM_FB_ClickRedButtons(_soundManager, _stewardess));

            _dialogContainer.Add(SM_FB_DialogsEnum.THIS_PASSENGER_IS_ALREADY_FASTEN, new SM_FB_ThisPassengerIsAlreadyFasten(_soundManager, _stewardess));
            _dialogContainer.Add(SM_FB_DialogsEnum.OUR_PLANE_IS_READY_TO_FLIGHT, new SM_FB_OurPlaneIsReadyToFlight(_soundManager, _stewardess));
        }
        #endregion
    }
}
