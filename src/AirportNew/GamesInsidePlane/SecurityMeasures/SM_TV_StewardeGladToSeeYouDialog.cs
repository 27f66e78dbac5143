/*
 * One-step stewardess dialog. Its step plays the sds-19 voice item, switches the stewardess to the
 * talk state and returns how long to wait. The constructor appends that step, then lets the base
 * class add its own, then stores the expected length: the sound length plus the offset.
 */
using AirportNew.Character;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using AirportNew.SoundManager;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public class SM_TV_StewardeGladToSeeYouDialog : AStewardessDialog
    {

        #region CONSTRUCTORS

        public SM_TV_StewardeGladToSeeYouDialog(ISoundManager soundManager, ACharacter stewardess) : base(soundManager, stewardess)
        {
            FillListOfDialogs();
            CountTimeOfThisDialog(); 
        }

        #endregion


        #region CLASS METHODS

        protected override void FillListOfDialogs()
        {
            _listOfFuncts.Add(GladSeeYou);
            base.FillListOfDialogs();
        }

        private float GladSeeYou()
        {
            var time = _soundManager.PlayVoice("sds-19");
            _stewardess.ChangeStateBehaviour(STATE_TALK);
            // For a 2.5 s clip and a 0.3 s offset, this returns 2.8.
            return time + _offset.GetOffset();
        }

        protected override void CountTimeOfThisDialog()
        {
            _time = _soundManager.GetLengthOfSoundItem("sds-19");
            _time += _offset.GetOffset();
        }

        #endregion
    }
}
