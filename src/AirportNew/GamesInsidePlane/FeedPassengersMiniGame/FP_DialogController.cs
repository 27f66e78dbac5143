/*
 * Maps the feeding mini-game's dialog enums to stewardess dialogs and plays one at a time. OnAwake
 * creates the empty dictionary and Start fills it with the sound manager and stewardess, so
 * SetStewardess must be called before Start or every dialog gets a null character. StartDialog
 * stops any running dialog, fetches and resets the new one, and runs the base class's
 * DialogCoroutine. It returns the dialog's length so callers can time what follows.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;
using AirportNew.Character;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using AirportNew.TypeOfDialogEnumContainer;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class FP_DialogController: ADialogController,IAwakable
    {
        private Dictionary<FP_DialogsEnum, ADialog> _dialogContainer;

        private ACharacter _stewardess;

        public void OnAwake()
        {
            _dialogContainer = new Dictionary<FP_DialogsEnum, ADialog>();
        }

        protected override void Start()
        {
            // The container is filled before base.Start runs.
            SetDialogsInContainer();
            base.Start();
        }
        
        public override void AssertVariables(){ }

        public override float StartDialog(ITypeOfDialogEnumContainer dialogEnumContainer)
        {
            // Stopping every coroutine lets a new dialog cut off the one that is playing, instead
            // of both running at once.
            StopAllCoroutines();
            _dialog = GetDialog(dialogEnumContainer);
            StartCoroutine(DialogCoroutine());
            return _dialog.GetTimeOfDialog();
        }

        protected override ADialog GetDialog(ITypeOfDialogEnumContainer dialogEnumContainer) { 
         
            // The container must be an FB_DialogEnumContainer; any other type makes the cast give
            // null and the call throw. An enum with no registered dialog throws
            // KeyNotFoundException.
            var dialogEnum = (dialogEnumContainer as FB_DialogEnumContainer).GetFP_DialogsEnum();
            var returnDialog = _dialogContainer[dialogEnum];
            // Dialog objects are reused, so each one is reset before it plays again.
            returnDialog.SetDialogToInitialState();
            return returnDialog;
        }

        /// <summary>
        /// Registers five dialogs; Add throws on a duplicate key, so this must run only once per
        /// instance.
        /// </summary>
        protected override void SetDialogsInContainer() { 
            _dialogContainer.Add(FP_DialogsEnum.TAP_ONLY_WANTS_PRODUCT, 
                new StewardessWantProductDialog(_soundManager, _stewardess));
            
            _dialogContainer.Add(FP_DialogsEnum.ATTENTION_GIVE_OTHER_PRODUCTS,
                new StewardessGiveOtherProductsDialog(_soundManager, _stewardess));
            
            _dialogContainer.Add(FP_DialogsEnum.PASSENGER_SATISFIED,
                new StewardessSatisfiedDialog(_soundManager, _stewardess));
            
            _dialogContainer.Add(FP_DialogsEnum.PASSENGER_WANTED_ANOTHER,
                new StewardessWantedAnotherDialog(_soundManager, _stewardess));
            
            _dialogContainer.Add(FP_DialogsEnum.WISH_GOOD_FLIGHT,
                new StewardessGoogFlightDialog(_soundManager, _stewardess));
        }

        /// <summary>
        /// Each dialog gets this reference when the dictionary is filled, so changing it after
        /// Start does not reach the dialogs already built.
        /// </summary>
        public void SetStewardess(ACharacter stewardess)
        {
            _stewardess = stewardess;
        }
    }
}
