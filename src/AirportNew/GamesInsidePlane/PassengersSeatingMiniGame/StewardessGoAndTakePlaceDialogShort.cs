/*
 * Builds the short seating dialog. The seat and colour lines are queued ahead of the base class's
 * entries with no opening line, so the estimated duration leaves out the sds-1 clip.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using Character;
    using SoundManager;

    public class StewardessGoAndTakePlaceDialogShort : AStewardessGoAndTakePlaceDialog
    {
        public StewardessGoAndTakePlaceDialogShort(
            ISoundManager soundManager,
            ACharacter stewardess
        ) : base(soundManager, stewardess) { }

        protected override void FillListOfDialogs()
        {
            // Queued in this order, before whatever the base call adds.
            _listOfFuncts.Add(YourPlaceIs);
            _listOfFuncts.Add(ColorOfChair);
            base.FillListOfDialogs();
        }

        protected override float YourPlaceIs()
        {
            // With no opening line to do it, the talking state is set here before the seat line
            // plays.
            _stewardess.
                ChangeStateBehaviour(AirportEnums.States.StateEnum.IDLE_TALK_STATE);
            return base.YourPlaceIs();
        }

        protected override void CountTimeOfThisDialog()
        {
            // Same sum as the full dialog, minus the sds-1 term.
            _time += _soundManager.GetLengthOfSoundItem("sds-2");
            _time += _soundManager.GetLengthOfSoundItem(_colorContainer[_currentColor]);
            _time += _offset.GetOffset();
        }
    }
}
