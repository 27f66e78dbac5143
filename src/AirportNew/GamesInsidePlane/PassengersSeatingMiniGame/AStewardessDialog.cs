/*
 * Base class for the stewardess voice dialogs. It keeps the stewardess character and sets a 0.5
 * offset. It also appends a closing step that returns her to IDLE_STATE, which runs after the
 * phrase steps that subclasses add to the list first.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using AirportNew.AirportEnums.States;
    using AirportNew.CommonAbstractClasses;
    using AirportNew.Character;
    using AirportNew.SoundManager;


    public abstract class AStewardessDialog : ADialog
    {
        protected const StateEnum STATE_TALK = StateEnum.IDLE_TALK_STATE;
        protected ACharacter _stewardess;

        public AStewardessDialog(ISoundManager soundManager, ACharacter stewardess
                                )
                                : base(soundManager)
        {
            _stewardess = stewardess;
            // Passed to the inherited offset; the phrase steps add _offset.GetOffset() to the
            // durations they return.
            _offset.SetOffset(0.5f);
        }

        public override void SetDialogToInitialState()
        {
            base.SetDialogToInitialState();

            // Only these two subclasses clear the animator's Talk trigger, so a trigger that was
            // set but not yet consumed does not fire when the dialog is reused.
            if (this is StewardessNotYourPlaceDialog || this is StewardessCameToCabinDialog)
                _stewardess.GetAnimator().ResetTrigger("Talk");
        }

        protected override void FillListOfDialogs()
        {
            _listOfFuncts.Add(EndOfStewardessSpeachAndChagneState);
        }

        /// <summary>
        /// Undoes the IDLE_TALK_STATE that the subclass phrase steps set. It returns zero, so
        /// nothing waits after this last step.
        /// </summary>
        protected float EndOfStewardessSpeachAndChagneState()
        {
            float p_time = 0f;
            _stewardess.ChangeStateBehaviour(StateEnum.IDLE_STATE);
            return p_time;
        }

        protected abstract void CountTimeOfThisDialog();
    }
}
