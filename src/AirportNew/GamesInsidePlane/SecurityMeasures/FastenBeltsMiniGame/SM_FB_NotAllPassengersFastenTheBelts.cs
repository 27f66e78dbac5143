/*
 * Defines the dialog in which the stewardess points out unfastened passengers, as one timed voice
 * line. Construction adds Dialog to _listOfFuncts and stores _time in advance. Dialog plays the
 * clip, puts the stewardess into her talking state, and returns the clip length plus the offset.
 * The controller waits on that value before its next opening step.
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
    /// Dialog in which stewardess say that not all of
    /// passengers fasten the belts.
    /// </summary>
    public class SM_FB_NotAllPassengersFastenTheBelts : AStewardessDialog
    {
        public SM_FB_NotAllPassengersFastenTheBelts(ISoundManager soundManager, ACharacter stewardess) :
                                base(soundManager, stewardess)
        {
            FillListOfDialogs();
            // Only reads the clip length, so building this object plays nothing.
            CountTimeOfThisDialog();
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
            float clipLength = _soundManager.PlayVoice("sds-26");

            _stewardess.ChangeStateBehaviour(StateEnum.IDLE_TALK_STATE);

            // Matches _time from CountTimeOfThisDialog, since both use the same clip key and the
            // same offset.
            return clipLength + _offset.GetOffset();
        }
        protected override void CountTimeOfThisDialog()
        {
            _time = _soundManager.GetLengthOfSoundItem("sds-26");

            _time += _offset.GetOffset();
        }
    }
}
