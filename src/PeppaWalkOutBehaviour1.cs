/*
 * Builds the strategy on first entry, using the hippo mama strategy in the menu and Peppa's
 * otherwise, and reuses it on later entries.
 */
using FenveFen;
using UnityEngine;

public class PeppaWalkOutBehaviour1 : AWalkOutBehaviour1
{
  public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
  {
    if (logic == null)
    {
      if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu)
        logic = new HippoMamaWalkStrategy1(animator);
      else
        logic = new PeppaWalkStrategy1(animator);
    }
    logic.OnStateEnter();
  }
}
