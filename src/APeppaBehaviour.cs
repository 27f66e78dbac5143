/*
 * Gives every Peppa behaviour its own values container, starting with a zero timer and the current
 * scene.
 */
using FenveFen;
using TimeScaleHelper;
using UnityEngine;


public abstract class APeppaBehaviour : StateMachineBehaviour
{
    protected BehaviourValuesContainer values = new BehaviourValuesContainer(0f, SceneLoader.Instance.GetCurrentScene());
}
