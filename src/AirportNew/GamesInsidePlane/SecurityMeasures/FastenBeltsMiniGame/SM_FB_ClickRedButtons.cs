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
    /// Stewardess ask player to click red Buckle buttons to 
    /// fasten passengers belts. Remind of invest gravity attribute
    /// to passenger is made.
    /// </summary>
    public class SM_FB_ClickRedButtons : AStewardessDialog
    {
        public SM_FB_ClickRedButtons(ISoundManager soundManager, ACharacter stewardess) :
                                base(soundManager, stewardess)
        {
            FillListOfDialogs();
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
            float clipLength = _soundManager.PlayVoice("sds-28");

            _stewardess.ChangeStateBehaviour(StateEnum.IDLE_TALK_STATE);

            return clipLength + _offset.GetOffset();
        }
        protected override void CountTimeOfThisDialog()
        {
            _time = _soundManager.GetLengthOfSoundItem("sds-28");

            _time += _offset.GetOffset();
        }
    }
}
