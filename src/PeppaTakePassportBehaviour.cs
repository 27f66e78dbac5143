/*
 * When Peppa takes her passport back, the all-fine line plays, the giraffe returns to idle talk
 * and Peppa starts her joyful run.
 */
using FenveFen;
using UnityEngine;

public class PeppaTakePassportBehaviour : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        SoundManager.Instanse.Play(TextsController.EverythingIsFine);
        EventsManager.Instance.TriggerEvent(TextsController.GiraffeChangeState, TextsController.IdleTalkState);
        EventsManager.Instance.TriggerEvent(TextsController.PeppaChangeState, TextsController.JoyRunState);
    }
}
