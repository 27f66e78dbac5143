/*
 * Creates George's walk strategy lazily on first entry and reuses it, delegating every state entry
 * to it.
 */
using TimeScaleHelper;
using UnityEngine;

public class GeorgeWalkOutBehaviour : AWalkOutBehaviour1
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (logic == null)
        {
            logic = new GeorgeWalkStrategy1(animator);
        }
        logic.OnStateEnter();
    }
}
