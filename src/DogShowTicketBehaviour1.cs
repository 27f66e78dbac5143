/*
 * While the dog shows the ticket in the menu, waits about 1.5 seconds of frame time, then clears
 * the ShowTicket trigger, removes the four family characters from the pool, marks the family as
 * not made and raises LoadNextLevel.
 */
using UnityEngine;
using FenveFen;

public class DogShowTicketBehaviour1 : StateMachineBehaviour {

    private BehaviourValuesContainer values = new BehaviourValuesContainer(0f, SceneLoader.Instance.GetCurrentScene());

    public DogShowTicketBehaviour1()
    {
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
		// The timer < 1.5f check stops counting after the first crossing, and the timer is never
		// reset, so NextLevelLoad runs at most once per behaviour instance.
		if (SceneLoader.Instance.GetCurrentScene () == Scenes.Menu && values.timer < 1.5f) 
        {
            values.timer += Time.deltaTime;
			if (values.timer > 1.5f)
                NextLevelLoad(animator);
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    private void NextLevelLoad(Animator animator)
    {
        var evt = EventsManager1.Instance;

        animator.ResetTrigger("ShowTicket");
        CharacterManager.RemoveFromPool("HippoMama");
        CharacterManager.RemoveFromPool("HippoPapa");
        CharacterManager.RemoveFromPool("George");
        CharacterManager.RemoveFromPool("Peppa");
        CharacterManager.IsAllFamilyWasMade = false;

        evt.TriggerEvent("LoadNextLevel");
    }

}
