/*
 * Plays the stewardess's sds-16 line. The voice step comes first in the list and the inherited
 * step returning her to IDLE_STATE comes second.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using AirportNew.AirportEnums.States;
    using AirportNew.SoundManager;
    using AirportNew.Character;

    public class StewardessBagsNotAllrightDialog : AStewardessDialog
    {
        public StewardessBagsNotAllrightDialog( ISoundManager soundManager, 
                                                ACharacter stewardess
                                              )
                                              : base(soundManager, stewardess)
        {
            FillListOfDialogs();

            CountTimeOfThisDialog();
        }

        protected override void FillListOfDialogs()
        {
            _listOfFuncts.Add(BagsNotAllRight);

            base.FillListOfDialogs();
        }

        /// <summary>
        /// Starts the clip and the talking state together. The returned clip time plus the offset
        /// delays the closing step until the line is over.
        /// </summary>
        private float BagsNotAllRight()
        {
            float p_time = _soundManager.PlayVoice("sds-16");
            _stewardess.ChangeStateBehaviour(StateEnum.IDLE_TALK_STATE);
            return p_time + _offset.GetOffset();
        }

        /// <summary>
        /// The clip length from the sound manager plus one offset; the zero-delay closing step adds
        /// nothing.
        /// </summary>
        protected override void CountTimeOfThisDialog()
        {
            _time = _soundManager.GetLengthOfSoundItem("sds-16");
            _time += _offset.GetOffset();
        }
    }
}
