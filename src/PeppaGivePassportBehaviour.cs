/*
 * When Peppa's hand-over animation finishes, the giraffe switches to stamping, and the stamp
 * behaviour then returns her passport.
 */
using FenveFen;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PeppaGivePassportBehaviour : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        EventsManager.Instance.TriggerEvent(TextsController.GiraffeChangeState, TextsController.StampPassportState);
    }
}
