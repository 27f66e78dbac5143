using AirportEventsHandler;
using System;
using System.Collections.Generic;
using Airport;

namespace XRay
{
    public abstract class ADialog : IDialog
    {
        protected List<Func<float>> listOfFuncts;
        protected SoundManager soundManager;
        protected EventsHandler eventsHandler;
        protected Offset offset;
        protected Counter countOfElements;
        protected float time;

        protected abstract void InitAndFillListOfDialogs();
        public abstract bool IsAllPhrasesSad();

        public ADialog()
        {
            offset = new Offset();
            countOfElements = new Counter();
            soundManager = SoundManager.Instanse;
            eventsHandler = new EventsHandler();
        }

        public float StartFinalDialog()
        {
            float time = listOfFuncts[countOfElements.GetCounter()]();
            return time;
        }

        public float GetTimeOfDialog()
        {
            return time;
        }
    }
}
