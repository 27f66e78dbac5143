/*
 * Leaving the father's hand-over state switches the giraffe to stamping, the same step every
 * character's hand-over triggers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PappaGivePassportBehaviour : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        EventsManager.Instance.TriggerEvent(TextsController.GiraffeChangeState, TextsController.StampPassportState);
    }
}
