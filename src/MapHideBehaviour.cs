/*
 * Leaving the map-hide state in the menu scene lets the dog offer tickets again, plays the chosen
 * country's clip and puts Peppa into idle talk. It then removes the map object.
 */
using FenveFen;
using System;
using TimeScaleHelper;
using UnityEngine;

public class MapHideBehaviour : StateMachineBehaviour
{
    BehaviourValuesContainer values = new BehaviourValuesContainer(0f, SceneLoader.Instance.GetCurrentScene());

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu)
        {
            EventsManager eventsManager = EventsManager.Instance;
            eventsManager.TriggerEvent(TextsController.NowDogCan__tProposeTicket);
            // Deactivating first hides the map at once, because Object.Destroy only removes it
            // after the current frame's update.
            animator.gameObject.SetActive(false);
            SoundManager.Instanse.Play(MapController1.Instanse.CurrentCountry);
            eventsManager.TriggerEvent(TextsController.PeppaChangeState, TextsController.IdleTalkState);
            UnityEngine.Object.Destroy(animator.gameObject);
        }
    }
}
