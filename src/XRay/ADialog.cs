/*
 * Holds a dialog as an ordered list of step functions, each returning a wait time in seconds, and
 * runs the step picked by a shared counter. Subclasses fill the list and say when every step has
 * run; each step advances the counter, so repeated StartFinalDialog calls walk the list in order.
 */
using AirportEventsHandler;
using System;
using System.Collections.Generic;
using Airport;

namespace XRay
{
    public abstract class ADialog : IDialog1
    {
        protected List<Func<float>> listOfFuncts;
        protected SoundManager soundManager;
        protected EventsHandler eventsHandler;
        protected Offset1 offset;
        protected Counter1 countOfElements;
        protected float time;

        protected abstract void InitAndFillListOfDialogs();
        public abstract bool IsAllPhrasesSad();

        public ADialog()
        {
            offset = new Offset1();
            countOfElements = new Counter1();
            soundManager = SoundManager.Instanse;
            eventsHandler = new EventsHandler();
        }

        public float StartFinalDialog()
        {
            // A call made after the last step indexes past the end of the list and throws
            // ArgumentOutOfRangeException.
            float time = listOfFuncts[countOfElements.GetCounter()]();
            return time;
        }

        public float GetTimeOfDialog()
        {
            return time;
        }
    }
}
