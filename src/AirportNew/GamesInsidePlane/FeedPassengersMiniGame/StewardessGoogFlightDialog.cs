/*
 * A stewardess dialog with one step, which plays a voice clip, switches the stewardess to talking
 * and returns the clip length plus the offset. The constructor also precomputes that duration.
 */
using AirportNew.Character;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using AirportNew.SoundManager;


namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class StewardessGoogFlightDialog : AStewardessDialog
    {
        public StewardessGoogFlightDialog(ISoundManager soundManager, ACharacter stewardess)
            :base(soundManager, stewardess)
        {
            FillListOfDialogs();
            CountTimeOfThisDialog();
        }

        protected override void FillListOfDialogs()
        {
            // This step goes into the list before the base class adds anything of its own.
            _listOfFuncts.Add(GoodFlight);

            base.FillListOfDialogs();
        }

        private float GoodFlight()
        {
            var time = _soundManager.PlayVoice("sds-36");
            _stewardess.ChangeStateBehaviour(AirportEnums.States.StateEnum.IDLE_TALK_STATE);

            return time + _offset.GetOffset();
        }

        protected override void CountTimeOfThisDialog()
        {
            // Same duration the step returns, known without playing the clip.
            _time = _soundManager.GetLengthOfSoundItem("sds-36");
            _time += _offset.GetOffset();
        }
    }
}
