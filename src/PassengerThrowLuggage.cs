using UnityEngine;

public class PassengerThrowLuggage : StateMachineBehaviour
{
    private AirportEventsHandler.EventsHandler _eventsHandler;

	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (_eventsHandler == null)
        {
            _eventsHandler = new AirportEventsHandler.EventsHandler();
        }
        _eventsHandler.ExecuteEvent("Sounds->LuggageSoundsPoint");
	}
}
