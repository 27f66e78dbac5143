/*
 * Base of the dialog controllers: a subclass maps a dialog type to an ADialog and sets _dialog.
 * DialogCoroutine then plays that dialog link by link, waiting after each link for the seconds it
 * returns, until the chain reports that every link has run.
 */
using System.Collections;
using AirportNew.CommonInterfaces;
using AirportNew.SoundManager;
using AirportNew.TypeOfDialogEnumContainer;
using UnityEngine;

namespace AirportNew.CommonAbstractClasses
{
    public abstract class ADialogController : ABaseController, IDialogController
    {
        protected ISoundManager _soundManager;
        protected ADialog _dialog;

        public abstract float StartDialog(ITypeOfDialogEnumContainer dialogEnumContainer);

        protected abstract ADialog GetDialog(ITypeOfDialogEnumContainer dialogEnumContainer);

        protected abstract void SetDialogsInContainer();

        public void SetSoundManager(ISoundManager soundManager)
        {
            _soundManager = soundManager;
        }

        /// <summary>
        /// Says the phrases of the current dialog one by one, waiting the time each phrase returns.
        /// </summary>
        protected IEnumerator DialogCoroutine()
        {
            // The local copy keeps this coroutine on the dialog it began with, even if _dialog is
            // replaced while it is waiting.
            ADialog dialog = _dialog;
            while (!dialog.IsAllLinksOfChainExecuted())
            {
                float time = dialog.ExecuteLinkOfChainAndPrepareNextLink();
                // Example: links returning 2.5 and then 1 give a 2.5 s wait, then a 1 s wait, then
                // the loop ends.
                yield return new WaitForSeconds(time);
            }
        }
    }
}
