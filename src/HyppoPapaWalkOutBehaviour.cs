/*
 * Lazily builds the hippo father's walk strategy on first entry and hands every state entry to it.
 */
using UnityEngine;
using TimeScaleHelper;

public class HyppoPapaWalkOutBehaviour : AWalkOutBehaviour1
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (logic == null)
        {
            logic = new HippoPapaWalkStrategy1(animator);
        }
        logic.OnStateEnter();
    }
}
