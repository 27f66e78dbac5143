/*
 * Wraps a bag's Animator: Open and Close fire the matching triggers, and
 * GetCurrentAnimationTimeLength reports the length of the clip playing on the base layer.
 */
using AirportEventsHandler;
using UnityEngine;

namespace XRay
{
    public class BagOnTable : MonoBehaviour
    {
        #region Script Parameters
        private EventsHandler eventsHandelr;

        private Animator animator;

        #endregion
        #region Constructor methods
        private void Awake()
        {
            // Both fields are set in Awake, so the other methods must not be called before Awake
            // runs.
            this.eventsHandelr = new EventsHandler();
            this.animator = GetComponent<Animator>();
        }

        private void Subscribe()
        {
            this.eventsHandelr.Subscribe("BagOnTable->Open", Open);
            this.eventsHandelr.Subscribe("BagOnTable->Close", Close);
        }

        #endregion

        public void Open()
        {
            this.animator.SetTrigger("Open");
        }

        public void Close()
        {
            this.animator.SetTrigger("Close");
        }

        public float GetCurrentAnimationTimeLength()
        {
            // Reads layer 0 only; when no clip is playing, the array is empty and indexing its
            // first entry throws.
            var currentClips = animator.GetCurrentAnimatorClipInfo(0);
            var animationTimeLength = currentClips[0].clip.length;
            return animationTimeLength;
        }
    }
}
