/*
 * Times the bottle-throw state and requests the idle transition once the clip's length has passed.
 * On exit it fires the urn's trill animation event through a handler created on first entry.
 */
using AirportEventsHandler;
using UnityEngine;

public class PeppaThrowBottleBehaviour : StateMachineBehaviour
{
    float time;

    EventsHandler eventsHandler;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        time = 0f;
        if (eventsHandler == null)
        {
            eventsHandler = new EventsHandler();
        }
    }
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // stateInfo.length is in seconds, so a 1.5 s clip sets ToIdle once about 1.5 s of
        // deltaTime has accumulated.
        time += Time.deltaTime;
        if (time >= stateInfo.length)
        {
            animator.SetBool(TextsController.ToIdle, true);
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        
        eventsHandler.ExecuteEvent(TextsController.Urn__StartAnimationOfTrill);
    }
}
