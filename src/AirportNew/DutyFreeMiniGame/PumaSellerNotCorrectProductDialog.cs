/*
 * Builds the dialog the seller runs when the wrong product is picked: a voice line in the talking
 * state, then clearing the Talk trigger, then ending the speech.
 */
using AirportNew.Character;
using AirportNew.SoundManager;

namespace AirportNew.DutyFreeMiniGame {
  public class PumaSellerNotCorrectProductDialog : APumaDialog {
    public PumaSellerNotCorrectProductDialog(ISoundManager soundManager, ACharacter puma) : base(soundManager, puma) {
    }

    protected override void FillListOfDialogs() {
      _listOfFuncts.Add(NotCorrectProduct);
      _listOfFuncts.Add(ClearTalkTrigger);
      _listOfFuncts.Add(EndOfPumaSpeachAndChagneState);
    }

    private float NotCorrectProduct() {
      // The float from PlayVoice becomes this step's returned time.
      float time = _soundManager.PlayVoice("csh-8");
      _puma.ChangeStateBehaviour(AirportEnums.States.StateEnum.IDLE_TALK_STATE);
      _puma.GetAnimator().ResetTrigger("Idle");
      return time;
    } 
    
    private float ClearTalkTrigger() {
      _puma.GetAnimator().ResetTrigger("Talk");
      // Clearing a trigger is instant, so this step takes no time.
      return 0;
    } 

    public override void SetDialogToInitialState() {
      base.SetDialogToInitialState();
      // Puts Puma back to plain idle and drops any pending Talk trigger.
      _puma.ChangeStateBehaviour(AirportEnums.States.StateEnum.IDLE_STATE);
      _puma.GetAnimator().ResetTrigger("Talk");
    }
  }
}
