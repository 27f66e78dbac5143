/*
 * When George's hand-over animation ends, the giraffe is switched to its passport-stamping state,
 * which starts the stamp step.
 */
using FenveFen;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GeorgeGivePassportBehaviour : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        EventsManager.Instance.TriggerEvent(TextsController.GiraffeChangeState, TextsController.StampPassportState);
    }
}
