/*
 * Starts the X-ray level. Awake caches Services1, the player settings and the game-mode flag, and
 * builds four blank quest bags. Start plays the opening phrase with Peppa in a talking state and
 * schedules the dog's line one second after that phrase ends, and OnDestroy disposes the service
 * container. Unlike the other controllers, it is a plain MonoBehaviour that does not register
 * itself in the locator.
 */
using UnityEngine;
using System.Collections.Generic;
using ServiceLocator;
using AirportEnums;
using AirportEventsHandler;
using AirportEnums.TypeOfBagsEnum;
using Assets.Game._Airport_New.Scripts.Telvivik;
using Assets.Game._Airport_New.Scripts._Telvivik;

namespace XRay
{
    public class XRayLevelGameController1 : MonoBehaviour
    {
        private const int countOfBagsOnScaner = 4;

        /// <summary>
        /// All bags that were earlier on scaners
        /// </summary>
        private List<BagOnTrackRealization> QuestBags;

        private PlayerSettings playerSettings;

        private Services1 servicesContainer;

        private EventsHandler eventsHandler;

        private bool isTwoPlusChosen;

        public EyesAdjuster Peppa;
        public Transform Dog;

        void Awake()
        {
            InitVariables();
        }

        private void Start()
        {
			Airport3Parameters.SetBackMusic(0.5f);
            
            float timeOfStartPhraseOfDialog = SoundManager1.Instanse.GetLenthOfAudioFile("StartPhraseProfession");
            SoundManager1.Instanse.Play("StartPhraseProfession");
            eventsHandler.ExecuteEvent("PeppaChangeState", "IdleTalkState");
            // Invoke looks DogStartSpeaking up by name. The delay is the phrase length plus 1 s,
            // so a 4 s phrase puts the dog's line at 5 s.
            Invoke("DogStartSpeaking", timeOfStartPhraseOfDialog + 1f);
        }

        private void InitVariables()
        {
            servicesContainer = Services1.Instanсe;
            playerSettings = PlayerSettings.Instance;
            isTwoPlusChosen = ChosenCountryAndGameModeContainer1.IsTwoPlusChosen;
            eventsHandler = new EventsHandler();
            QuestBags = GetBagsInThisGame();
        }

        /// <summary>
        /// Add 4 bags int the list of bags in current games
        /// 
        /// max is 4, so make counter go till 4
        /// </summary>
        /// <returns></returns>
        private List<BagOnTrackRealization> GetBagsInThisGame()
        {
            int minValueOfTypesOfBags = 0;
            int maxValueOfTypesOfBags = 4;
            List<BagOnTrackRealization> temporarilyListOfBags = new List<BagOnTrackRealization>();

            // Adds one default BagOnTrackRealization per countOfBagsOnScaner, so changing that
            // constant changes the list length. No bag fields are set here.
            for (int i = 0; i < countOfBagsOnScaner; i++)
            {

                BagOnTrackRealization temporarilyBag = new BagOnTrackRealization();
                temporarilyListOfBags.Add(temporarilyBag);
            }
            return temporarilyListOfBags;
        }

        private void DogStartSpeaking()
        {
            // Turns Peppa toward Dog before the dog's phrase and talking state start.
            Peppa.SetTarget(Dog);
            SoundManager1.Instanse.Play("BeReadyToGetCustomscontrol");
            eventsHandler.ExecuteEvent("DogChangeState", "IdleTalkState");
        }

        void OnDestroy()
        {
            // Disposes the Services1 instance cached in Awake, tying the container's lifetime to
            // this object.
            servicesContainer.Dispose();
        }
    }
}
