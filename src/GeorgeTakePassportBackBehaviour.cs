/*
 * When George takes his stamped passport back, the all-fine line plays, the giraffe returns to
 * idle talk and George switches to his joyful run.
 */
using UnityEngine;
using UnityEngine.Events;

public class GeorgeTakePassportBackBehaviour : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        SoundManager.Instanse.Play(TextsController.EverythingIsFine);
        EventsManager.Instance.TriggerEvent(TextsController.GiraffeChangeState, TextsController.IdleTalkState);
        EventsManager.Instance.TriggerEvent(TextsController.GeorgeChangeState, TextsController.JoyRunState);
    }
}
