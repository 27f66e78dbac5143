/*
 * Plays the stewardess's sds-13 line when a wrong seat is chosen. The step list is this voice
 * step, then the inherited step back to IDLE_STATE, and the base class resets the Talk trigger for
 * this type.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using AirportNew.AirportEnums.States;
    using AirportNew.Character;
    using AirportNew.SoundManager;

    public class StewardessNotYourPlaceDialog : AStewardessDialog
    {
        public StewardessNotYourPlaceDialog(ISoundManager soundManager,
                                            ACharacter stewardess
                                           )
                                           : base(soundManager, stewardess)
        {
            FillListOfDialogs();
            CountTimeOfThisDialog();
        }

        protected override void FillListOfDialogs()
        {
            _listOfFuncts.Add(NotYourPlace);

            base.FillListOfDialogs();
        }

        /// <summary>
        /// Starts sds-13 and the talking state together. The clip time plus the offset holds back
        /// the closing step until the line ends.
        /// </summary>
        private float NotYourPlace()
        {
            float p_time = _soundManager.PlayVoice("sds-13");
            _stewardess.ChangeStateBehaviour(StateEnum.IDLE_TALK_STATE);
            return p_time + _offset.GetOffset();
        }

        /// <summary>
        /// The clip length plus one offset; the closing step adds nothing.
        /// </summary>
        protected override void CountTimeOfThisDialog()
        {
            _time = _soundManager.GetLengthOfSoundItem("sds-13");
            _time += _offset.GetOffset();
        }
    }
}
