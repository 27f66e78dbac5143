/*
 * The puma seller says the good-choice line, switches into the talking state, and then returns to
 * idle. The total time is computed once at construction, after the base has set the 0.6-second
 * offset and filled the step list.
 */
using AirportNew.CommonAbstractClasses;
using AirportNew.Character;
using UnityEngine;
using AirportNew.AirportEnums.States;
using FenveFen;
using AirportNew.SoundManager;
using AirportNew.AirportEnums;

namespace AirportNew.DutyFreeMiniGame
{
    public class PumaSellerGoodChoiseDialog : APumaDialog
    {
        public PumaSellerGoodChoiseDialog(ISoundManager soundManager, ACharacter puma) : base(soundManager, puma)
        {
            CountTimeOfThisDialog();
        }
        protected override void FillListOfDialogs()
        {
            _listOfFuncts.Add(GoodChoise);
            _listOfFuncts.Add(EndOfPumaSpeachAndChagneState);
        }
        private float GoodChoise()
        {
            float timeOfPhrase = _soundManager.PlayVoice("csh-7");
            _puma.ChangeStateBehaviour(StateEnum.IDLE_TALK_STATE);
            return timeOfPhrase;
        }
        private void CountTimeOfThisDialog()
        {
            // The time is the clip length plus the offset. A 2-second clip gives 2.6 seconds.
            _time = _soundManager.GetLengthOfSoundItem("csh-7");
            _time += _offset.GetOffset();
        }
    }
}
