/*
 * Defines the stewardess's closing line for the mini game. Construction adds Dialog to
 * _listOfFuncts and stores the clip length plus offset in _time. Dialog plays the clip and sets
 * the talking state. Its return value, the clip length plus the offset, is how long the level
 * controller waits before switching scenes. Unlike the opening lines, resetting this dialog also
 * clears the stewardess's "Talk" trigger.
 */
using UnityEngine;
using FenveFen;
using AirportNew.AirportEnums;
using AirportNew.AirportEnums.States;
using AirportNew.SoundManager;
using AirportNew.Character;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    /// <summary>
    /// Stewardess say that our plane is ready to flight.
    /// </summary>
    public class SM_FB_OurPlaneIsReadyToFlight : AStewardessDialog
    {
        public SM_FB_OurPlaneIsReadyToFlight(ISoundManager soundManager, ACharacter stewardess) :
                                base(soundManager, stewardess)
        {
            FillListOfDialogs();
            CountTimeOfThisDialog();
        }
        public override void SetDialogToInitialState()
        {
            base.SetDialogToInitialState();

            // Runs after the base reset. It clears a "Talk" trigger that has been set but not yet
            // consumed, so the animator does not start talking again once the dialog is back in
            // its initial state.
            _stewardess.GetAnimator().ResetTrigger("Talk");
        }
        protected override void FillListOfDialogs()
        {
            _listOfFuncts.Add(Dialog);

            base.FillListOfDialogs();
        }
        /// <summary>
        /// Method return dialog life time.
        /// </summary>
        private float Dialog()
        {
            float clipLength = _soundManager.PlayVoice("sds-30");

            _stewardess.ChangeStateBehaviour(StateEnum.IDLE_TALK_STATE);

            // This return value becomes the delay before the scene switch.
            return clipLength + _offset.GetOffset();
        }
        protected override void CountTimeOfThisDialog()
        {
            _time = _soundManager.GetLengthOfSoundItem("sds-30");

            _time += _offset.GetOffset();
        }
    }
}
