/*
 * Wraps the shared EventsManager so callers can fire named events with no payload, an int or a
 * string, and subscribe to them by name. Each call goes unchanged to the manager captured at
 * construction.
 */
using UnityEngine;
using FenveFen;
using UnityEngine.Events;

namespace AirportEventsHandler
{
    public class EventsHandler
    {
        private EventsManager eventsManager;

        /// <summary>
        /// The manager is looked up once here, so later calls keep this reference even if
        /// EventsManager.Instance changes. If it was null at that moment, every later call throws
        /// NullReferenceException.
        /// </summary>
        public EventsHandler()
        {
            InitVariables();
            AssertVariables();
        }

        public void ExecuteEvent(string eventName)
        {
            eventsManager.TriggerEvent(eventName);
        }

        public void ExecuteEvent(string eventName, int value)
        {
            eventsManager.TriggerEvent(eventName, value);
        }

        public void ExecuteEvent(string eventName, string value)
        {
            eventsManager.TriggerEvent(eventName, value);
        }

        public void Subscribe(string nameOfEvent, UnityAction voidAction)
        {
            eventsManager.StartListening(nameOfEvent, voidAction);
        }

        public void Subscribe(string nameOfEvent, UnityAction<int> voidAction)
        {
            eventsManager.StartListening(nameOfEvent, voidAction);
        }

        private void AssertVariables()
        {
        }

        private void InitVariables()
        {
            eventsManager = EventsManager.Instance;
        }
    }
}
