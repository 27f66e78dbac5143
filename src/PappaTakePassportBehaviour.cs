/*
 * Ends the father's passport round: the all-fine line plays, the giraffe idles and the father
 * moves off. It also fires the canvas final go-back event, which no other character's take-back
 * raises.
 */
using FenveFen;
using TimeScaleHelper;
using UnityEngine;

public class PappaTakePassportBehaviour : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        SoundManager.Instanse.Play(TextsController.EverythingIsFine);
        EventsManager.Instance.TriggerEvent(TextsController.GiraffeChangeState, TextsController.IdleTalkState);
        EventsManager.Instance.TriggerEvent(TextsController.PapaChangeState, TextsController.MoveState);
        EventsManager.Instance.TriggerEvent(TextsController.CanvasController__FinalGoBack);
    }
}
