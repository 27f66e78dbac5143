/*
 * Plays the urn's Trill animation and its sounds when the Urn->StartAnimationOfTrill event fires
 * on the urn's own EventsHandler, which subscribes in Awake.
 */
using AirportEventsHandler;
using System.Collections;
using UnityEngine;

namespace XRay
{
    public class Urn : MonoBehaviour
    {
        #region Script Parameters
        private Animator animator;

        private EventsHandler eventsHandler;

        #endregion

        #region Constructor methods
        private void Awake()
        {
            this.animator = GetComponent<Animator>();
            this.eventsHandler = new EventsHandler();


            eventsHandler.Subscribe("Urn->StartAnimationOfTrill", StartAnimationOfTrill);
        }

        #endregion

        public void StartAnimationOfTrill()
        {
            this.animator.SetTrigger("Trill");

            AudioController.PlaySound("Bytulka v mesornik", AudioController.StreamGroup.FX, 1, false, 1f);

            // The string form of StartCoroutine needs the exact method name. PlayEmotions plays
            // the second sound one second later in scaled time, so a zero time scale holds it
            // back.
            StartCoroutine("PlayEmotions");
        }

        IEnumerator PlayEmotions()
        {
            yield return new WaitForSeconds(1f);
            AudioController.PlaySound("Emocii Gippo2", AudioController.StreamGroup.FX, 1, false, 1f);
        }
    }
}
