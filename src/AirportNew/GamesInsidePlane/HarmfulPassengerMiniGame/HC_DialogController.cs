/*
 * Maps harmful-passenger dialog enums to dialog objects and plays one dialog at a time. OnAwake
 * creates the dictionary, and Start fills it with two dialogs before running the base Start.
 * StartDialog looks up the requested dialog, resets it and runs the inherited DialogCoroutine.
 * SetCaptain must run before Start, because the captain dialog receives _captain when it is
 * constructed.
 */
using AirportNew.AirportEnums.HarmfulPassengerMiniGameEnum;
using AirportNew.Character;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using AirportNew.TypeOfDialogEnumContainer;
using System.Collections.Generic;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    public class HC_DialogController : ADialogController, IAwakable
    {
        /// <summary>
        /// Container for dialogs
        /// </summary>
        private Dictionary<HC_DialogsEnum, ADialog> _dialogContainer;
        /// <summary>
        /// Object of character
        /// </summary>
        private ACharacter _captain;
        public HC_DialogController()
        {
        }

        public void OnAwake()
        {
            _dialogContainer = new Dictionary<HC_DialogsEnum, ADialog>();
        }

        protected override void Start()
        {
            // Filling uses the dictionary created in OnAwake, so OnAwake has to run first or Add
            // is called on null.
            SetDialogsInContainer();
            base.Start();
        }

        public override void AssertVariables()
        {

        }
        /// <summary>
        /// Start dialog
        /// </summary>
        /// <param name="dialogEnumContainer">Enum for dialog</param>
        /// <returns></returns>
        public override float StartDialog(ITypeOfDialogEnumContainer dialogEnumContainer)
        {
            // Stopping every coroutine first cuts off a dialog that is still playing, so a new
            // request replaces it instead of overlapping it.
            StopAllCoroutines();
            _dialog = GetDialog(dialogEnumContainer);
            StartCoroutine(DialogCoroutine());

            return _dialog.GetTimeOfDialog();
        }
        /// <summary>
        /// Return dialog by enum
        /// </summary>
        /// <param name="dialogEnumContainer"></param>
        /// <returns></returns>
        protected override ADialog GetDialog(ITypeOfDialogEnumContainer dialogEnumContainer)
        {
            // The container must be an HC_DialogEnumContainer, since any other type gives null
            // from the as cast; an enum without an entry (only two are added) makes the dictionary
            // lookup throw.
            HC_DialogsEnum dialogEnum = (dialogEnumContainer as HC_DialogEnumContainer).GetHC_DialogsEnum();
            ADialog resultDialog = _dialogContainer[dialogEnum];
            resultDialog.SetDialogToInitialState();
            return resultDialog;
        }
        /// <summary>
        /// Set dialog in container
        /// </summary>
        protected override void SetDialogsInContainer()
        {
            _dialogContainer.Add(HC_DialogsEnum.FLYING_HIGH, new CaptainHightFlyDialog(_soundManager, _captain));
            _dialogContainer.Add(HC_DialogsEnum.MANY_ADVENTURES_AWAIT, new HippoManyAdventuresDialog(_soundManager));
        }
        /// <summary>
        /// Set captain
        /// </summary>
        /// <param name="captain"></param>
        public void SetCaptain(ACharacter captain)
        {
            _captain = captain;
        }
    }
}
