/*
 * Base for animator-state strategies: the constructor caches the shared time-scale handler, the
 * animator, that object's Character1 component and a values container with a zero timer and the
 * current scene.
 */
using FenveFen;
using UnityEngine;

public abstract class AStrategy1
{
  protected TimeScaleHelper.TimeScaleHadnler1 timeScaleHadnler;
  protected Character1 character;
  protected BehaviourValuesContainer values;
  protected Animator animator;

  public AStrategy1(Animator animator)
  {
    timeScaleHadnler = TimeScaleHelper.TimeScaleHadnler1.GetInstanse();
    this.animator = animator;
    character = animator.GetComponent<Character1>();
    values = new BehaviourValuesContainer(0.0f, SceneLoader.Instance.GetCurrentScene());
  }
}
