/*
 * Abstract Animator state behaviour that passes update and exit callbacks on to the strategy in
 * logic; subclasses must assign logic, since both forwarding calls expect a non-null value.
 */
using UnityEngine;

public abstract class AWalkOutBehaviour1 : StateMachineBehaviour
{
    protected IStrategy1 logic;

    protected AWalkOutBehaviour1()
    {
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        logic.OnStateUpdate();
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        logic.OnStateExit();
    }
}
