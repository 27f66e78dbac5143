/*
 * Builds Peppa's talk-idle strategy on first entry only and hands every state entry to that same
 * strategy.
 */
using FenveFen;
using UnityEngine;
using UnityEngine.Events;

public class PeppaTalkIdleBehaviour : ATalkIdleBehaviour1
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(logic == null)
            logic = new PeppaTalkIdleStrategy1(animator);

        logic.OnStateEnter();
    }
}
