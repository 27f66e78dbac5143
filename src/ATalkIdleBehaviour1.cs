/*
 * Forwards an Animator state's update and exit callbacks to the strategy in logic, which must be
 * assigned before the state first updates or the calls hit a null reference.
 */
using UnityEngine;

public class ATalkIdleBehaviour1 : StateMachineBehaviour{

    protected IStrategy1 logic;

    public ATalkIdleBehaviour1()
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
