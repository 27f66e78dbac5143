/*
 * Leaves the idle state to the animator: entering does nothing, and each update only looks up the
 * time-scale handler.
 */
using AirportEventsHandler;
using FenveFen;
using TimeScaleHelper;
using UnityEngine;


public class PeppaIdleBehaviour : APeppaBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        TimeScaleHadnler1 timeScaleHadnler = TimeScaleHadnler1.GetInstanse();


    }
}
