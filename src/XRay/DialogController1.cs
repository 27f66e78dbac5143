/*
 * Runs one spoken dialog at a time, chosen by item or event name. StartDialog builds the matching
 * dialog object and starts a coroutine that repeatedly asks it for the next phrase. Between
 * phrases it waits the returned length plus an Offset1 value, until the dialog reports that all
 * phrases are said; the dialog field is then handed by reference to
 * LogicOfChangeTypeOfTrackMovingHandler1. The offset and the handler exist only after InitAwake,
 * so StartDialog needs Awake to have run.
 */
using UnityEngine;
using System.Collections;
using AirportEnums;
using System.Collections.Generic;

namespace XRay
{
    public class DialogController1 : ServiceLocator.AServices1
    {
        [SerializeField]
        private GameObject prefabOfLizard;
        [SerializeField]
        private GameObject prefabOfParrot;

        private LogicOfChangeTypeOfTrackMovingHandler1 logicOfChangeTypeOfTrackMovingHandler;

        private Airport.Offset1 offset;

        /// <summary>
        /// Shared by StartDialog, the coroutine and GetTimeOfDialogDuration. A second StartDialog
        /// while one dialog is running replaces it under the running coroutine.
        /// </summary>
        private IDialog1 dialog;

        /// <summary>
        /// Implementing DialogController
        /// </summary>
        public DialogController1()
        {
        }

        /// <summary>
        /// Start a dialog corutine
        /// </summary>
        public void StartDialog(string name)
        {
            dialog = SetDialog(name);
            StartCoroutine(DialogCoroutine());
        }

        public float GetTimeOfDialogDuration()
        {
            return dialog.GetTimeOfDialog();
        }

        /// <summary>
        /// Plays the final phrases of the dialog until all phrases are said
        /// </summary>
        /// <returns>corutine</returns>
        private IEnumerator DialogCoroutine()
        {
            while (true)
            {
                // Checked before each phrase, so a dialog that is already complete plays nothing
                // and goes straight to the handler.
                if (dialog.IsAllPhrasesSad())
                {
                    break;
                }
                float timeToDelay = dialog.StartFinalDialog();
                // Example: a 2 s phrase waits 2 s plus the offset before the next check.
                yield return new WaitForSeconds(timeToDelay + offset.GetOffset());
            }
            // Passed by ref so the handler can change this field itself rather than a copy.
            logicOfChangeTypeOfTrackMovingHandler.HandleLogicOfChangeTypeOfTrackMovingAndSetDiadlogToNull(ref dialog);
        }
        
        /// <summary>
        /// Set a dialog
        /// </summary>
        private ADialog SetDialog(string name)
        {
            // Names must match exactly, case included. Any other name returns null, and the
            // coroutine would then fail at its first IsAllPhrasesSad call.
            switch (name)
            {
                case "saberOfPirat":
                {
                    return new DialogueAboutSaber();
                }
                case "pistole":
                {
                    return new DialogueAboutPistol();
                }
                case "bottleThree":
                {
                    return new DialogueAboutBottle();
                }
                case "lizard":
                {
                    return new DialogueAboutLizard(prefabOfLizard);
                }
                case "parrot":
                {
                    return new DialogueAboutParrot(prefabOfParrot);
                }
                case "xRayForbidden":
                {
                    // Needs an XRayLevelGameController1 on the same GameObject to supply Peppa.
                    return new DialogueAtTheXRayForbidden1(GetComponent<XRayLevelGameController1>().Peppa);
                }
                case "FinalDialog":
                {
                    return new DialogueFinal1();
                }
                case "EverethingIsFine":
                {
                    return new DialogueEverethingIsFine1();
                }
                default:
                {
                    return null;
                }
            }
        }
        protected override void AssertVariables()
        {
        }

        protected override void InitAwake()
        {
            offset = new Airport.Offset1();
            logicOfChangeTypeOfTrackMovingHandler = new LogicOfChangeTypeOfTrackMovingHandler1();
        }

        protected override void InitStart()
        {
        }

        protected override void RegisterService()
        {
            ServiceLocator.Services1.Instanсe.Add<DialogController1>(this);
        }

        protected override void DeregisterService()
        {
            ServiceLocator.Services1.Instanсe.Remove<DialogController1>();
        }
    }

}
