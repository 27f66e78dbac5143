/*
 * When the hippo mother's hand-over animation ends, the giraffe is switched to its stamping state,
 * so stamping always follows her hand-over.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;
using FenveFen;

public class HyppoMamaGivePassport : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        CallingEventOfGirafePassportControll();
    }

    private void CallingEventOfGirafePassportControll()
    {
        EventsManager.Instance.TriggerEvent(TextsController.GiraffeChangeState, TextsController.StampPassportState);
    }
}
