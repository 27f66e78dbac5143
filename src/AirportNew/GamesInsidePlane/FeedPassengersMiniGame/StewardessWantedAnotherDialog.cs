/*
 * A stewardess dialog with one step, which plays a voice clip, switches the stewardess to talking
 * and returns the clip length plus the offset. The constructor also precomputes that duration.
 */
using AirportNew.Character;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using AirportNew.SoundManager;


namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class StewardessWantedAnotherDialog : AStewardessDialog
    {
        public StewardessWantedAnotherDialog(ISoundManager soundManager, ACharacter stewardess)
            :base(soundManager, stewardess)
        {
            FillListOfDialogs();
            CountTimeOfThisDialog();
        }

        protected override void FillListOfDialogs()
        {
            // This step goes into the list before the base class adds its own.
            _listOfFuncts.Add(PassengerWantedAnother);

            base.FillListOfDialogs();
        }

        private float PassengerWantedAnother()
        {
            // The clip's length comes back from PlayVoice and becomes this step's wait.
            var time = _soundManager.PlayVoice("sds-35");
            _stewardess.ChangeStateBehaviour(AirportEnums.States.StateEnum.IDLE_TALK_STATE);

            return time + _offset.GetOffset();
        }

        protected override void CountTimeOfThisDialog()
        {
            _time = _soundManager.GetLengthOfSoundItem("sds-35");
            _time += _offset.GetOffset();
        }
    }
}
