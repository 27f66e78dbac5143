/*
 * Builds the full seating dialog. An extra opening line is queued ahead of the base class's
 * entries, and the estimated duration counts that line's clip along with the rest.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using Character;
    using SoundManager;

    public class StewardessGoAndTakePlaceDialogFull : AStewardessGoAndTakePlaceDialog
    {
        public StewardessGoAndTakePlaceDialogFull(
            ISoundManager soundManager,
            ACharacter stewardess
        ) : base(soundManager, stewardess) { }

        protected override void FillListOfDialogs()
        {
            // Added before the base call, so this line sits first in the list.
            _listOfFuncts.Add(GoAndTakePlace);
            base.FillListOfDialogs();
        }

        private float GoAndTakePlace()
        {
            // The stewardess switches to her talking state, and the clip length is returned to
            // whoever runs this list entry.
            var soundLength = _soundManager.PlayVoice("sds-1");
            _stewardess.
                ChangeStateBehaviour(AirportEnums.States.StateEnum.IDLE_TALK_STATE);
            return soundLength;
        }

        protected override void CountTimeOfThisDialog()
        {
            // The sds-1 term matches the clip played by GoAndTakePlace and must stay in step with
            // it.
            _time += _soundManager.GetLengthOfSoundItem("sds-1");
            _time += _soundManager.GetLengthOfSoundItem("sds-2");
            // _currentColor must already hold a valid key, or this lookup fails.
            _time += _soundManager.GetLengthOfSoundItem(_colorContainer[_currentColor]);
            _time += _offset.GetOffset();
        }
    }
}
