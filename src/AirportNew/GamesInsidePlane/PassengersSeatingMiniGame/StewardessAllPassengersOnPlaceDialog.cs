/*
 * Plays the stewardess's line once all passengers are seated. The step list holds this voice step,
 * followed by the inherited step that returns her to IDLE_STATE.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using AirportNew.AirportEnums.States;
    using AirportNew.SoundManager;
    using AirportNew.Character;

    public class StewardessAllPassengersOnPlaceDialog : AStewardessDialog
    {
        public StewardessAllPassengersOnPlaceDialog(ISoundManager soundManager, 
                                                    ACharacter stewardess
                                                   )
                                                   : base(soundManager, stewardess)
        {
            FillListOfDialogs();

            CountTimeOfThisDialog();
        }

        protected override void FillListOfDialogs()
        {
            _listOfFuncts.Add(AllPassengersOnPlace);

            base.FillListOfDialogs();
        }

        /// <summary>
        /// Plays sds-15 and switches the stewardess to her talking state. Returning the clip time
        /// plus the offset makes the closing step wait until the line ends.
        /// </summary>
        private float AllPassengersOnPlace()
        {
            float p_time = _soundManager.PlayVoice("sds-15");
            _stewardess.ChangeStateBehaviour(StateEnum.IDLE_TALK_STATE);
            return p_time + _offset.GetOffset();
        }

        /// <summary>
        /// The precomputed length is the clip length plus one offset; the closing step adds nothing
        /// because it returns zero.
        /// </summary>
        protected override void CountTimeOfThisDialog()
        {
            _time = _soundManager.GetLengthOfSoundItem("sds-15");
            _time += _offset.GetOffset();
        }
    }
}
