/*
 * Declares concrete UnityEvent subclasses for GameObject, string, bool and int payloads, marked
 * Serializable so Unity can store them as fields.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace MyCustomEvents
{
    [System.Serializable]
    public class EventWithGameObjectArg : UnityEvent<GameObject> { }
    [Serializable]
    public class HyppoStateChangeEvent : UnityEvent<string> {}
    [Serializable]
    public class BoolArgEvent : UnityEvent<bool> {}
    [Serializable]
    public class EventWithIntArg : UnityEvent<int> {}
}
