/*
 * Holds a per-instance values container, built with a zero timer and the scene current at
 * creation. Its exit hook does nothing.
 */
using FenveFen;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using TimeScaleHelper;

public class GeorgeJoyBehaviour : StateMachineBehaviour
{
    protected BehaviourValuesContainer values = new BehaviourValuesContainer(0f, SceneLoader.Instance.GetCurrentScene());

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }
}
