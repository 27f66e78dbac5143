/*
 * Shared base for the dog's Animator states: on the first state entry it subscribes ChangeFlag to
 * a named event, and each raise of that event toggles isCanPrepareToChooseCountry, which
 * subclasses read to decide when to act.
 */
using UnityEngine;
using UnityEngine.Events;
using FenveFen;

public abstract class ADogBehaviour1 : StateMachineBehaviour, IBehaviour1 {

    protected BehaviourValuesContainer values = new BehaviourValuesContainer(0f, SceneLoader.Instance.GetCurrentScene());
    protected bool isFirstEnterState = true;
    protected bool isCanPrepareToChooseCountry = false;
    protected string nameOfEvent;

    protected ADogBehaviour1()
    {
    }

    /// <summary>
    /// Changes the flag.
    /// </summary>
    public void ChangeFlag()
    {
        isCanPrepareToChooseCountry = !isCanPrepareToChooseCountry;
    }

    protected virtual void StateEnterLogic(string nameOfEvent, bool state = false)
    {
        if (isFirstEnterState)
        {  
            EventsManager1.Instance.StartListening(nameOfEvent, ChangeFlag);
            // Flipping the flag stops later entries from subscribing ChangeFlag again.
            isFirstEnterState = !isFirstEnterState;
            isCanPrepareToChooseCountry = state;
        }
    }
		
    protected virtual void OnDestroy()
    {
        if(nameOfEvent != null)
            EventsManager1.Instance.StopListening(nameOfEvent, ChangeFlag);
    }
}
