/*
 * Plays the stewardess's sds-14 line. Its step list is this voice step, then the inherited step
 * that returns her to IDLE_STATE. The base reset of the Talk trigger applies to this type.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using AirportNew.AirportEnums.States;
    using AirportNew.SoundManager;
    using AirportNew.Character;

    public class StewardessCameToCabinDialog : AStewardessDialog
    {
        public StewardessCameToCabinDialog( ISoundManager soundManager, 
                                            ACharacter stewardess
                                          )
                                          : base(soundManager, stewardess)
        {
            FillListOfDialogs();

            CountTimeOfThisDialog();
        }

        protected override void FillListOfDialogs()
        {
            _listOfFuncts.Add(CameToCabin);

            base.FillListOfDialogs();
        }

        /// <summary>
        /// Plays sds-14 and switches the stewardess to her talking state. The clip time plus the
        /// offset is the wait before the closing step.
        /// </summary>
        private float CameToCabin()
        {
            float p_time = _soundManager.PlayVoice("sds-14");
            _stewardess.ChangeStateBehaviour(StateEnum.IDLE_TALK_STATE);
            return p_time + _offset.GetOffset();
        }

        /// <summary>
        /// Clears the animator's Talk trigger and returns zero delay.
        /// </summary>
        private float ResetTalkIdleTriegger()
        {
            float p_time = 0f;
            _stewardess.GetAnimator().ResetTrigger("Talk");
            return p_time;
        }

        /// <summary>
        /// The clip length plus one offset; the closing step returns zero and adds nothing.
        /// </summary>
        protected override void CountTimeOfThisDialog()
        {
            _time = _soundManager.GetLengthOfSoundItem("sds-14");
            _time += _offset.GetOffset();
        }
    }
}
