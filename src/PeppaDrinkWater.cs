/*
 * Plays one FX sound when the drinking state starts and another when it ends, both through
 * AudioController on the FX stream group.
 */
using UnityEngine;

public class PeppaDrinkWater : StateMachineBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        AudioController.PlaySound(TextsController.Gippo_vzala_bytulky, AudioController.StreamGroup.FX, 1, false, 1);
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        AudioController.PlaySound(TextsController.Gippo_piet, AudioController.StreamGroup.FX, 1, false, 1);
    }
}
