/*
 * The luggage-pick scene's main object: it holds the eye adjusters of the giraffe, Peppa and
 * George and Peppa's transform, lets Peppa start talking once the scene has started, answers the
 * pause menu, and at the start and after each round has the bags announced once the current voice
 * line ends.
 */
using System.Collections;
using Assets.Game._Airport_New.Scripts._Telvivik;
using UnityEngine;

namespace Assets.Game._Airport_New.Scripts.Telvivik
{
    public class LuggageCompartmentMain : MonoBehaviour, IPauseScene
    {
        public static LuggageCompartmentMain Instance;
        public static bool LetPeppaTalk;

        public EyesAdjuster Jiraffadjuster;
        public EyesAdjuster PeppaAdjuster;
        public EyesAdjuster George;
        public Transform Peppa;

        private bool _isPaused;

        public bool Pause { get { return _isPaused; } }

        private void Awake()
        {
            Instance = this;
            _isPaused = false;
        }

        private void Start()
        {
            LetPeppaTalk = true;
            CallAdvertOfBagsCoroutine(EventsManager.Instance);
        }

        public void OnPauseEnter()
        {
            _isPaused = !_isPaused;
        }

        public void CallAdvertOfBagsCoroutine(EventsManager eventsManager)
        {
            StartCoroutine(AdvertOfBags(eventsManager));
        }

        private IEnumerator AdvertOfBags(EventsManager eventsManager)
        {
            yield return null;
            while (SoundManager.Instanse.IsPlaying())
            {
                yield return null;
            }
            eventsManager.TriggerEvent("ControllerOfSounds->AdvertOfBags");
        }
    }
}
