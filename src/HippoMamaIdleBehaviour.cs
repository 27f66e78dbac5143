/*
 * Only holds a values container, built with a zero timer and the scene current at creation.
 */
using FenveFen;
using TimeScaleHelper;
using UnityEngine;

public class HippoMamaIdleBehaviour : StateMachineBehaviour
{
    BehaviourValuesContainer values = new BehaviourValuesContainer(0f, SceneLoader.Instance.GetCurrentScene());
}
