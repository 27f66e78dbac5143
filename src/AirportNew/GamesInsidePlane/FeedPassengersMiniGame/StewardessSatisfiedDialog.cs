/*
 * A stewardess dialog with one step, which plays a voice clip, switches the stewardess to talking
 * and returns the clip length plus the offset. The constructor also precomputes that duration.
 */
using AirportNew.Character;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using AirportNew.SoundManager;
using FenveFen;
using UnityEngine;


namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class StewardessSatisfiedDialog : AStewardessDialog
    {
        public StewardessSatisfiedDialog(ISoundManager soundManager, ACharacter stewardess)
            :base(soundManager, stewardess)
        {
            // The steps are filled before the time is counted, matching the other stewardess
            // dialogs.
            FillListOfDialogs();
            CountTimeOfThisDialog();
        }

        protected override void FillListOfDialogs()
        {
            _listOfFuncts.Add(SatisfiedPassenger);

            base.FillListOfDialogs();
        }

        /// <summary>
        /// The returned seconds tell the caller how long to wait before the next step.
        /// </summary>
        private float SatisfiedPassenger()
        {
            var time = _soundManager.PlayVoice("sds-34");
            _stewardess.ChangeStateBehaviour(AirportEnums.States.StateEnum.IDLE_TALK_STATE);

            return time + _offset.GetOffset();
        }

        protected override void CountTimeOfThisDialog()
        {
            _time = _soundManager.GetLengthOfSoundItem("sds-34");
            _time += _offset.GetOffset();
        }
    }
}
