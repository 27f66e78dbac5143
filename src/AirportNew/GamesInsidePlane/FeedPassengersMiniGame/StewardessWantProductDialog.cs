/*
 * A stewardess dialog with one step, which plays a voice clip, switches the stewardess to talking
 * and returns the clip length plus the offset. The constructor also precomputes that duration.
 */
using AirportNew.Character;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using AirportNew.SoundManager;


namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class StewardessWantProductDialog : AStewardessDialog
    {
        public StewardessWantProductDialog(ISoundManager soundManager, ACharacter stewardess)
            :base(soundManager, stewardess)
        {
            FillListOfDialogs();
            CountTimeOfThisDialog();
        }

        protected override void FillListOfDialogs()
        {
            // This step goes into the list before the base class adds its own.
            _listOfFuncts.Add(WantFood);
           
            base.FillListOfDialogs();
        }

        private float WantFood()
        {
            var time = _soundManager.PlayVoice("sds-32");
            _stewardess.ChangeStateBehaviour(AirportEnums.States.StateEnum.IDLE_TALK_STATE);

            return time + _offset.GetOffset();
        }

        protected override void CountTimeOfThisDialog()
        {
            // Matches the step's return value: the clip length plus the same offset.
            _time = _soundManager.GetLengthOfSoundItem("sds-32");
            _time += _offset.GetOffset();
        }
    }
}
