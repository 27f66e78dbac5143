/*
 * A stewardess dialog with one step. That step plays a voice clip, switches the stewardess to
 * talking and starts the idle trolley animation, and returns the clip length plus the offset. The
 * constructor also precomputes the same duration.
 */
using AirportNew.Character;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using AirportNew.SoundManager;


namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class StewardessGiveOtherProductsDialog : AStewardessDialog
    {
        public StewardessGiveOtherProductsDialog(ISoundManager soundManager, ACharacter stewardess)
            :base (soundManager, stewardess)
        {
            // The list is filled first, then the total time is computed from the same clip.
            FillListOfDialogs();
            CountTimeOfThisDialog();
        }

        protected override void FillListOfDialogs()
        {
            _listOfFuncts.Add(ChangeProduct);

            base.FillListOfDialogs();
        }

        private float ChangeProduct()
        {
            var time = _soundManager.PlayVoice("sds-33");
            _stewardess.ChangeStateBehaviour(AirportEnums.States.StateEnum.IDLE_TALK_STATE);
            (_stewardess as PassangersSeatingsMiniGame.Character.FeedingStewardess).IdleTrolleyAnimat();

            return time + _offset.GetOffset();
        }

        protected override void CountTimeOfThisDialog()
        {
            _time = _soundManager.GetLengthOfSoundItem("sds-33");
            _time += _offset.GetOffset();
        }
    }
}
