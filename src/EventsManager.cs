/*
 * Routes named events between game parts: listeners register under a name, and a trigger with the
 * same name and argument type invokes them all. Four dictionaries, one per argument type (string,
 * bool, int, none), each map a name to a lazily created Unity event. A name used with different
 * argument types therefore forms separate channels. One shared instance is reached through
 * Instance; Dispose strips every listener and clears it, after which Instance builds a fresh,
 * empty manager.
 */
global using EventsManager1 = EventsManager; // one bus under both names
using System.Collections.Generic;
using UnityEngine.Events;
using MyCustomEvents;

public class EventsManager: System.IDisposable
{
	private static EventsManager instance;

	/// <summary>
	/// Keyed by event name. An entry is added on first subscription and is never removed, even when
	/// its last listener leaves.
	/// </summary>
	private Dictionary<string,HyppoStateChangeEvent> eventsStringDictionary;
	private Dictionary<string, BoolArgEvent> eventsBoolDictionary;
	private Dictionary<string, EventWithIntArg> eventsMoneyDictionary;
	private Dictionary<string, UnityEvent> eventsVoidDictionary;

	private EventsManager()
	{
		eventsStringDictionary = new Dictionary<string,HyppoStateChangeEvent>(); 
		eventsVoidDictionary = new Dictionary<string, UnityEvent>();
		eventsBoolDictionary  = new Dictionary<string, BoolArgEvent>();
		eventsMoneyDictionary = new Dictionary<string, EventWithIntArg> ();
		ObjectSender = new GameObjectEventsSender ();
	}


	public GameObjectEventsSender ObjectSender {get;set;}

	public static EventsManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance =  new EventsManager ();
			}
			
			return instance;
		}
	}

	/// <summary>
	/// Reuses the event already stored under eventName, or creates, fills and stores a new one, so
	/// later triggers of that name reach this listener. The other StartListening overloads follow
	/// the same steps on their own dictionary.
	/// </summary>
	public void StartListening(string eventName, UnityAction<string> listener)
	{
		HyppoStateChangeEvent thisEvent = null;
		if (instance.eventsStringDictionary.TryGetValue (eventName, out thisEvent))
		{
			thisEvent.AddListener (listener);
		} 
		else
		{
			thisEvent = new HyppoStateChangeEvent ();
			thisEvent.AddListener (listener);
			instance.eventsStringDictionary.Add (eventName, thisEvent);
		}
	}

	public void StartListening(string eventName, UnityAction<bool> listener)
	{
		BoolArgEvent thisEvent = null;
		if (instance.eventsBoolDictionary.TryGetValue (eventName, out thisEvent))
		{
			thisEvent.AddListener (listener);
		} 
		else
		{
			thisEvent = new BoolArgEvent ();
			thisEvent.AddListener (listener);
			instance.eventsBoolDictionary.Add (eventName, thisEvent);
		}
	}

	public void StartListening(string eventName, UnityAction<int> listener)
	{
		EventWithIntArg thisEvent = null;
		if (instance.eventsMoneyDictionary.TryGetValue (eventName, out thisEvent))
		{
			thisEvent.AddListener (listener);
		} 
		else
		{
			thisEvent = new EventWithIntArg ();
			thisEvent.AddListener (listener);
			instance.eventsMoneyDictionary.Add (eventName, thisEvent);
		}
	}

	public void StartListening(string eventName, UnityAction listener)
	{
		UnityEvent thisEvent = null;
		if (instance.eventsVoidDictionary.TryGetValue (eventName, out thisEvent))
		{
			thisEvent.AddListener (listener);
		} 
		else
		{
			thisEvent = new UnityEvent ();
			thisEvent.AddListener (listener);
			instance.eventsVoidDictionary.Add (eventName, thisEvent);
		}
	}

	public void StopListening(string eventName, UnityAction<string> listener)
	{
		// Returns without doing anything once the shared instance has been cleared, so listeners
		// can unsubscribe during teardown after Dispose. An unknown name is likewise ignored.
		if (instance == null) return;
		HyppoStateChangeEvent thisEvent = null;
		if (instance.eventsStringDictionary.TryGetValue (eventName, out thisEvent))
		{
			thisEvent.RemoveListener (listener);
		}
	}

	public void StopListening(string eventName, UnityAction<bool> listener)
	{
		if (instance == null) return;
		BoolArgEvent thisEvent = null;
		if (instance.eventsBoolDictionary.TryGetValue (eventName, out thisEvent))
		{
			thisEvent.RemoveListener (listener);
		}
	}

	public void StopListening(string eventName, UnityAction<int> listener)
	{
		if (instance == null) return;
		EventWithIntArg thisEvent = null;
		if (instance.eventsMoneyDictionary.TryGetValue (eventName, out thisEvent))
		{
			thisEvent.RemoveListener (listener);
		}
	}

	public void StopListening(string eventName, UnityAction listener)
	{
		if (instance == null) return;
		UnityEvent thisEvent = null;
		if (instance.eventsVoidDictionary.TryGetValue (eventName, out thisEvent))
		{
			thisEvent.RemoveListener (listener);
		}
	}

	/// <summary>
	/// Returns false only when nothing ever subscribed under eventName for string arguments. It
	/// returns true even if every listener has since been removed, because the emptied event stays
	/// in the dictionary.
	/// </summary>
	public bool TriggerEvent(string eventName, string stateName)
	{
		HyppoStateChangeEvent thisEvent = null;
		if (instance.eventsStringDictionary.TryGetValue (eventName, out thisEvent))
		{
			thisEvent.Invoke (stateName);
			return true;
		}
		return false;
	}

	public bool TriggerEvent(string eventName, bool state)
	{
		BoolArgEvent thisEvent = null;
		if (instance.eventsBoolDictionary.TryGetValue (eventName, out thisEvent))
		{
			thisEvent.Invoke (state);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Looks only in the int dictionary, so listeners registered under the same name for string,
	/// bool or no argument are not invoked.
	/// </summary>
	public bool TriggerEvent(string eventName, int state)
	{
		EventWithIntArg thisEvent = null;
		if (instance.eventsMoneyDictionary.TryGetValue (eventName, out thisEvent))
		{
			thisEvent.Invoke (state);
			return true;
		}
		return false;
	}

	public bool TriggerEvent(string eventName)
	{
		UnityEvent thisEvent = null;
		if (instance.eventsVoidDictionary.TryGetValue (eventName, out thisEvent))
		{
			thisEvent.Invoke ();
			return true;
		}
		return false;
	}


	/// <summary>
	/// Clears the shared instance without touching listeners, so the old object and its
	/// subscriptions stay reachable by anything still holding a reference to it.
	/// </summary>
	public void Nullable()
	{
		instance = null;
	}


	public void Dispose(){
		// Strips listeners from every stored event first, so holders of the old object no longer
		// reach them. It then clears the shared instance, and the next Instance access creates a
		// manager with empty dictionaries.
		StopAllListening ();
		Nullable ();
	}

	private void StopAllListening(){

		foreach (KeyValuePair<string,UnityEvent> keyValue in eventsVoidDictionary) {
			keyValue.Value.RemoveAllListeners();
		}

		foreach (KeyValuePair<string,HyppoStateChangeEvent> keyValue in eventsStringDictionary) {
			keyValue.Value.RemoveAllListeners();
		}

		foreach (KeyValuePair<string,BoolArgEvent> keyValue in eventsBoolDictionary) {
			keyValue.Value.RemoveAllListeners();
		}

		foreach (KeyValuePair<string,EventWithIntArg> keyValue in eventsMoneyDictionary) {
			keyValue.Value.RemoveAllListeners();
		}
	
	}
}
