/*
 * Final stewardess dialog step for the sds-24 voice item. It plays the voice, sets the talk state
 * and clears the glow without showing a new one, so no icon is highlighted during this line. The
 * constructor stores the icons controller, adds the step and precomputes the total time as the
 * item's length plus the offset.
 */
using AirportNew.Character;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using AirportNew.GamesInsidePlane.SecurityMeasures.TV_Clip;
using AirportNew.SoundManager;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public class SM_TV_StewardessHappyFlying : AStewardessDialog
    {
        #region CLASS VARIABLES
        private I_SM_TV_IconsController _iconsController;
        #endregion

        #region CONSTRUCTORS

        public SM_TV_StewardessHappyFlying(ISoundManager soundManager, ACharacter stewardess, I_SM_TV_IconsController iconsController) : base(soundManager, stewardess)
        {
            _iconsController = iconsController;
            FillListOfDialogs();
            CountTimeOfThisDialog(); 
        }

        #endregion


        #region CLASS METHODS

        protected override void FillListOfDialogs()
        {
            _listOfFuncts.Add(HappyFlying);
            base.FillListOfDialogs();
        }

        private float HappyFlying()
        {
            var time = _soundManager.PlayVoice("sds-24");
            _stewardess.ChangeStateBehaviour(STATE_TALK);
            _iconsController.HideGlow();
            return time + _offset.GetOffset();
        }

        /// <summary>
        /// For example, a 4 s item with a 0.5 s offset gives a _time of 4.5.
        /// </summary>
        protected override void CountTimeOfThisDialog()
        {
            _time = _soundManager.GetLengthOfSoundItem("sds-24");
            _time += _offset.GetOffset();
        }

        #endregion
    }
}
