/*
 * Base of the camera transitions into a mini-game: MakeTransition starts it, GetTimeToDelay tells how long
 * the level waits for it.
 */
using AirportNew.CommonInterfaces;

namespace AirportNew.TransitionToMiniGameHandler
{
    public abstract class ATransitionToMiniGameHandler : ITransitional
    {
        protected float _timeToFade;
        protected float _timeToDelay;

        public abstract void MakeTransition();

        public float GetTimeToDelay()
        {
            return _timeToDelay;
        }
    }
}
