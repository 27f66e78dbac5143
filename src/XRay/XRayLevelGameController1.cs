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
        private List<BagOnTrackRealization1> QuestBags;

        private PlayerSettings1 playerSettings;

        private Services1 servicesContainer;

        private EventsHandler1 eventsHandler;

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
            Invoke("DogStartSpeaking", timeOfStartPhraseOfDialog + 1f);
        }

        private void InitVariables()
        {
            servicesContainer = Services1.Instanсe;
            playerSettings = PlayerSettings1.Instance;
            isTwoPlusChosen = ChosenCountryAndGameModeContainer1.IsTwoPlusChosen;
            eventsHandler = new EventsHandler1();
            QuestBags = GetBagsInThisGame();
        }

        /// <summary>
        /// Add 4 bags int the list of bags in current games
        /// 
        /// max is 4, so make counter go till 4
        /// </summary>
        /// <returns></returns>
        private List<BagOnTrackRealization1> GetBagsInThisGame()
        {
            int minValueOfTypesOfBags = 0;
            int maxValueOfTypesOfBags = 4;
            List<BagOnTrackRealization1> temporarilyListOfBags = new List<BagOnTrackRealization1>();

            for (int i = 0; i < countOfBagsOnScaner; i++)
            {

                BagOnTrackRealization1 temporarilyBag = new BagOnTrackRealization1();
                temporarilyListOfBags.Add(temporarilyBag);
            }
            return temporarilyListOfBags;
        }

        private void DogStartSpeaking()
        {
            Peppa.SetTarget(Dog);
            SoundManager1.Instanse.Play("BeReadyToGetCustomscontrol");
            eventsHandler.ExecuteEvent("DogChangeState", "IdleTalkState");
        }

        void OnDestroy()
        {
            servicesContainer.Dispose();
        }
    }
}
