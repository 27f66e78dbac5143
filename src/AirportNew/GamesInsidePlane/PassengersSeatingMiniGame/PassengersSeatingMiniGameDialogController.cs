/*
 * Keeps a map from dialog enum keys to stewardess dialog objects and plays one on request. OnAwake
 * creates the dictionary, and Start fills it before base.Start, building each dialog from
 * _soundManager and _stewardess as they are at that moment, so SetStewardess should be called
 * before Start. StartDialog stops this component's coroutines, looks up the dialog and resets it,
 * passes the ticket color on for go-and-take-place dialogs, starts the dialog coroutine and
 * returns the dialog's length.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums;
using PassengerSeatingMiniGameEnum = AirportNew.AirportEnums.PassengerSeatingMiniGameEnum;
using AirportNew.Character;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using AirportNew.TypeOfDialogEnumContainer;
using AirportNew.TypeOfDialogEnumContainer.GamesInsidePlane.PassengersSeatingMiniGame;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public class PassengersSeatingMiniGameDialogController : ADialogController, IAwakable
    {
        private Dictionary<PassengerSeatingMiniGameEnum.DialogsPassengerSeatingMiniGameEnum, ADialog> _dialogContainer;
        private ACharacter _stewardess;

        protected override void Start()
        {
            // Dictionary.Add throws on a duplicate key, so this fill must run only once per
            // instance and after OnAwake has created the dictionary.
            SetDialogsInContainer();
            base.Start();
        }
        
        public void OnAwake()
        {
            _dialogContainer = new Dictionary<PassengerSeatingMiniGameEnum.DialogsPassengerSeatingMiniGameEnum, ADialog>();
        }

        public override void AssertVariables()
        {
            
        }

        public override float StartDialog(ITypeOfDialogEnumContainer dialogEnumContainer)
        {
            // StopAllCoroutines ends every coroutine on this component, so a new dialog cuts off
            // one that is still playing.
            StopAllCoroutines();
            _dialog = GetDialog(dialogEnumContainer);
            // Dialogs derived from AStewardessGoAndTakePlaceDialog also get the ticket color. For
            // them, the container passed in must be a
            // PassengersSeatingMiniGameDialogEnumContainer.
            if (_dialog is AStewardessGoAndTakePlaceDialog)
            {
                (_dialog as AStewardessGoAndTakePlaceDialog).SetInfoAboutTicketColor(
                    (dialogEnumContainer as PassengersSeatingMiniGameDialogEnumContainer).GetColorOfTicket());
            }
            StartCoroutine(DialogCoroutine());
            // The duration is returned so the caller can time its next step.
            return _dialog.GetTimeOfDialog();
        }

        public void SetStewardess(ACharacter stewardess)
        {
            _stewardess = stewardess;
        }

        protected override ADialog GetDialog(ITypeOfDialogEnumContainer dialogEnumContainer)
        {
            var dialogEnum = (dialogEnumContainer as PassengersSeatingMiniGameDialogEnumContainer)
                .GetDutyFreeMiniGameDialogEnum();
            // The indexer throws KeyNotFoundException for a key that was not registered, and only
            // the six keys added in SetDialogsInContainer exist.
            var currentDialog = _dialogContainer[dialogEnum];
            // The same dialog instance is reused on every request, so it is reset to its initial
            // state first.
            currentDialog.SetDialogToInitialState();
            return currentDialog;
        }

        protected override void SetDialogsInContainer()
        {
            // Each dialog is given _soundManager and _stewardess as they stand when Start runs.
            _dialogContainer.Add(PassengerSeatingMiniGameEnum
                .DialogsPassengerSeatingMiniGameEnum.TAKE_YOUR_PLACE_IN_CABIN_FULL, new StewardessGoAndTakePlaceDialogFull(
                _soundManager, _stewardess));
            _dialogContainer.Add(PassengerSeatingMiniGameEnum
                .DialogsPassengerSeatingMiniGameEnum.TAKE_YOUR_PLACE_IN_CABIN_SHORT, new StewardessGoAndTakePlaceDialogShort(
                _soundManager, _stewardess));
            _dialogContainer.Add(PassengerSeatingMiniGameEnum
                .DialogsPassengerSeatingMiniGameEnum.NOT_YOUR_PLACE, new StewardessNotYourPlaceDialog(
                _soundManager, _stewardess));
            _dialogContainer.Add(PassengerSeatingMiniGameEnum
                .DialogsPassengerSeatingMiniGameEnum.NOW_GO_TO_YOUR_SEAT, new StewardessCameToCabinDialog(
                _soundManager, _stewardess));
            _dialogContainer.Add(PassengerSeatingMiniGameEnum
                .DialogsPassengerSeatingMiniGameEnum.ALL_PASSENGERS_ON_PLACES, new StewardessAllPassengersOnPlaceDialog(
                _soundManager, _stewardess));
            _dialogContainer.Add(PassengerSeatingMiniGameEnum
                .DialogsPassengerSeatingMiniGameEnum.SUITCASES_LIE_WRONG, new StewardessBagsNotAllrightDialog(
                _soundManager, _stewardess));
        }
    }
}
