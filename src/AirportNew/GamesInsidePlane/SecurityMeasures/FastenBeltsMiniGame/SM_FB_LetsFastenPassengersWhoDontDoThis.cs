/*
 * Plays one stewardess voice clip as a dialog and reports how long it lasts. The constructor adds
 * Dialog to _listOfFuncts and then stores _time in advance. Dialog plays the clip, switches the
 * stewardess to the talking state, and returns the clip length plus the shared offset.
 * CountTimeOfThisDialog computes the same sum without playing anything.
 */
using UnityEngine;
using FenveFen;
using AirportNew.AirportEnums;
using AirportNew.SoundManager;
using AirportNew.Character;
using AirportNew.AirportEnums.States;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    /// <summary>
    /// Stewardess say that she will fasten passengers who don't
    /// sit down and don't fasten belts.
    /// </summary>
    public class SM_FB_LetsFastenPassengersWhoDontDoThis : AStewardessDialog
    {
        public SM_FB_LetsFastenPassengersWhoDontDoThis(ISoundManager soundManager, ACharacter stewardess) :
                                base(soundManager, stewardess)
        {
            FillListOfDialogs();
            // Both calls run after the base constructor has finished. CountTimeOfThisDialog only
            // reads the clip length, so creating this dialog plays no sound.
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
            float clipLength = _soundManager.PlayVoice("sds-27");

            _stewardess.ChangeStateBehaviour(StateEnum.IDLE_TALK_STATE);

            // Adding the offset leaves a gap after the clip before whoever waits on this value
            // moves on.
            return clipLength + _offset.GetOffset();
        }
        protected override void CountTimeOfThisDialog()
        {
            _time = _soundManager.GetLengthOfSoundItem("sds-27");

            _time += _offset.GetOffset();
        }
    }
}
