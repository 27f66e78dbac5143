/*
 * One stewardess dialog with a single step: it plays the voice clip sds-25 and switches the
 * stewardess to her idle-talk state. The constructor adds that step ahead of whatever the base
 * class adds. It then sets the dialog's total time to the clip's length plus one offset, the same
 * value the step returns.
 */
using AirportNew.AirportEnums;
using AirportNew.Character;
using AirportNew.CommonAbstractClasses;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using AirportNew.SoundManager;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public class SM_StewardessCloseBeltsOurPlaneGoOnRunway : AStewardessDialog
    {
        public SM_StewardessCloseBeltsOurPlaneGoOnRunway(ISoundManager soundManager, ACharacter stewardess) : base(soundManager, stewardess)
        {
            FillListOfDialogs();
            CountTimeOfThisDialog();
        }

        #region PRIVATE METHODS
        protected override void FillListOfDialogs()
        {
            _listOfFuncts.Add(CloseBeltsOurPlaneGoOnRunway);
            base.FillListOfDialogs();
        }

        private float CloseBeltsOurPlaneGoOnRunway()
        {
            float time = _soundManager.PlayVoice("sds-25");
            _stewardess.ChangeStateBehaviour(AirportEnums.States.StateEnum.IDLE_TALK_STATE);
            return time + _offset.GetOffset();
        }
        #endregion

        #region OVERRIDE METHODS
        protected override void CountTimeOfThisDialog()
        {
            //Just time of stewardess UL, without passengers and including time to offset
            _time = _soundManager.GetLengthOfSoundItem("sds-25");
            _time += _offset.GetOffset();
        }
        #endregion
    }
}
