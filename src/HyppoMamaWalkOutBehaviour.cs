/*
 * Picks the walk strategy once, on first entry: in the menu scene the Peppa strategy drives this
 * animator, elsewhere the hippo mother's own. Later entries reuse it.
 */
using UnityEngine;
using TimeScaleHelper;
using FenveFen;

public class HyppoMamaWalkOutBehaviour : AWalkOutBehaviour1
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(logic == null)
        {
			if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu)
			{
				logic = new PeppaWalkStrategy1(animator);
			}
			else
			{
				logic = new HippoMamaWalkStrategy1(animator);
			}
        }
        logic.OnStateEnter();
    }
}
