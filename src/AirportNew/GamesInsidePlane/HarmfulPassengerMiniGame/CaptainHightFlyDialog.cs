/*
 * Plays one voice clip as a stewardess dialog and puts the stewardess into the idle-talk state
 * while it plays. Its duration is the clip length plus an offset. This clip is added to the
 * function list before the base class fills its own entries, and the constructor fills the list
 * before it computes _time.
 */
using AirportNew.AirportEnums;
using AirportNew.Character;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using AirportNew.PrimitiveTypesInWrappers.Airport;
using AirportNew.SoundManager;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    public class CaptainHightFlyDialog: AStewardessDialog
    {
        public CaptainHightFlyDialog(ISoundManager soundManager, ACharacter stewardess) : base(soundManager, stewardess)
        {
            FillListOfDialogs();
            CountTimeOfThisDialog();
        }

        protected override void FillListOfDialogs()
        {
            _listOfFuncts.Add(() => FlyingHigh());

            base.FillListOfDialogs();
        }

        /// <summary>
        /// Returns the clip length plus _offset, which is the same sum CountTimeOfThisDialog stores
        /// in _time.
        /// </summary>
        private float FlyingHigh()
        {
            float time = _soundManager.PlayVoice("p1-11");
            _stewardess.ChangeStateBehaviour(AirportEnums.States.StateEnum.IDLE_TALK_STATE);
            return time + _offset.GetOffset();
        }

        protected override void CountTimeOfThisDialog()
        {
            _time = _soundManager.GetLengthOfSoundItem("p1-11");
            _time += _offset.GetOffset();
        }
    }
}
