/*
 * Maps event names to UnityEvents that carry a GameObject, creating each event the first time
 * someone listens to it. TriggerEvent invokes the listeners registered under that name. Triggering
 * or unsubscribing a name nobody has listened to does nothing, and Dispose strips the listeners
 * from all events.
 */
using System;
using System.Collections.Generic;
using MyCustomEvents;
using UnityEngine;
using UnityEngine.Events;

public class GameObjectEventsSender : IDisposable
{
    private Dictionary<string, EventWithGameObjectArg> eventGameObjectDictionary;

    public GameObjectEventsSender()
    {
        eventGameObjectDictionary = new Dictionary<string, EventWithGameObjectArg>();
    }

    public void Dispose()
    {
        StopAllListening();
    }

    public void StartListening(string eventName, UnityAction<GameObject> listener)
    {
        EventWithGameObjectArg thisEvent = null;
        // Reuses the existing event for the name, so every listener under it fires on a single
        // TriggerEvent call.
        if (eventGameObjectDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.AddListener(listener);
        }
        else
        {
            thisEvent = new EventWithGameObjectArg();
            thisEvent.AddListener(listener);
            eventGameObjectDictionary.Add(eventName, thisEvent);
        }
    }

    public void StopListening(string eventName, UnityAction<GameObject> listener)
    {
        EventWithGameObjectArg thisEvent = null;
        if (eventGameObjectDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.RemoveListener(listener);
        }
    }

    public void TriggerEvent(string eventName, GameObject GameObject)
    {
        EventWithGameObjectArg thisEvent = null;
        if (eventGameObjectDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.Invoke(GameObject);
        }
    }

    private void StopAllListening()
    {
        // Entries stay in the table, so a later StartListening reuses the emptied events.
        foreach(KeyValuePair<string, EventWithGameObjectArg> kp in eventGameObjectDictionary)
        {
            kp.Value.RemoveAllListeners();
        }
    }

}
