/*
 * The enter, update and exit hooks are all empty, so this state runs with no script side effects.
 * Its values container is built at creation from the current scene.
 */
using FenveFen;
using TimeScaleHelper;
using UnityEngine;

public class HyppoMamaTalkIdleBehaviour : StateMachineBehaviour
{
    BehaviourValuesContainer values = new BehaviourValuesContainer(0f, SceneLoader.Instance.GetCurrentScene());

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {


    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        
    }
}
