/*
 * After each stamp, the giraffe hands the passport back to the next character in a fixed order:
 * the mother, George, Peppa, then the father.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class GirafeStampBehaviour : StateMachineBehaviour
{
    int counter = 0;

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (counter == 0)
        {
            EventsManager.Instance.TriggerEvent(TextsController.MamaChangeState, TextsController.TakePassportState);
        }
        if (counter == 1)
        {
            EventsManager.Instance.TriggerEvent(TextsController.GeorgeChangeState, TextsController.TakePassportState);
        }
        if (counter == 2)
        {
            EventsManager.Instance.TriggerEvent(TextsController.PeppaChangeState, TextsController.TakePassportState);
        }
        if (counter == 3)
        {
            EventsManager.Instance.TriggerEvent(TextsController.PapaChangeState, TextsController.TakePassportState);
        }

        // The counter belongs to this instance and keeps growing, so from the fifth exit on
        // (counter 4 and above) no character is signalled.
        counter++;
    }
}
