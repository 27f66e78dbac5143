/*
 * On leaving the take-back state, the mother is sent to her move state, the all-fine line plays,
 * and the giraffe returns to idle talking.
 */
using FenveFen;
using UnityEngine;

public class HyppoMamaTakePassportBackBahaviour : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        EventsManager.Instance.TriggerEvent(TextsController.MamaChangeState, TextsController.MoveState);
        SoundManager.Instanse.Play(TextsController.EverythingIsFine);
        EventsManager.Instance.TriggerEvent(TextsController.GiraffeChangeState, TextsController.IdleTalkState);
    }
}
