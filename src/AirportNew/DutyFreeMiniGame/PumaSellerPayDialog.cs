/*
 * The puma seller's pay line. It plays the voice clip in the talking state, clears the Idle and
 * then the Talk animator triggers, and finishes back in idle. The total time is the clip length
 * plus the 0.6-second offset that the base constructor sets.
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
    public class PumaSellerPayDialog : APumaDialog
    {
        public PumaSellerPayDialog(ISoundManager soundManager, ACharacter puma) : base(soundManager, puma)
        {
            CountTimeOfThisDialog();
        }
        protected override void FillListOfDialogs()
        {
            _listOfFuncts.Add(PayForProduct);
            _listOfFuncts.Add(ClearTalkTrigger);
            _listOfFuncts.Add(EndOfPumaSpeachAndChagneState);
        }
        private float PayForProduct()
        {
            float timeOfPhrase = _soundManager.PlayVoice("csh-9");
            _puma.ChangeStateBehaviour(StateEnum.IDLE_TALK_STATE);
            // Clearing Idle keeps a pending idle trigger from cutting the talk animation short.
            _puma.GetAnimator().ResetTrigger("Idle");
            return timeOfPhrase;
        }
        private float ClearTalkTrigger()
        {
            // This step returns 0, so the idle step follows with no extra wait.
            _puma.GetAnimator().ResetTrigger("Talk");
            return 0f;
        }

        /// <summary>
        /// Resetting also forces the puma to idle and clears Talk, so an interrupted dialog leaves
        /// no talk trigger pending.
        /// </summary>
        public override void SetDialogToInitialState()
        {
            base.SetDialogToInitialState();
            _puma.ChangeStateBehaviour(StateEnum.IDLE_STATE);
            _puma.GetAnimator().ResetTrigger("Talk");
        }
        private void CountTimeOfThisDialog()
        {
            // For example, a 3-second clip gives a time of 3.6 seconds.
            _time = _soundManager.GetLengthOfSoundItem("csh-9");
            _time += _offset.GetOffset();
        }
    }
}
