/*
 * Scripts the bottle dialog: the bag is closed at once in the constructor, then nine steps
 * alternate dog and Peppa lines, switch Peppa to her drink state, and end with the shared closing
 * steps. Each step plays a clip or triggers a state change, advances the counter, and returns the
 * time to wait.
 */
using UnityEngine;

namespace XRay
{
    public class DialogueAboutBottle : ADialogAboutForbiddenThing
    {
        /// <summary>
        /// Must equal the number of entries added in InitAndFillListOfDialogs, nine, or
        /// IsAllPhrasesSad reports the end at the wrong step.
        /// </summary>
        private const int countOfStates = 9;

        const int peppa = 0;
        private Character1 Peppa;


        public DialogueAboutBottle()
        {
            // SetAnimation advances the shared counter as a side effect, so the reset that follows
            // puts it back to the first step before any dialog step runs.
            bagsCloser.SetAnimation();
            countOfElements.SetCounterToZerro();
            InitAndFillListOfDialogs();
            // Index 0 of the character holder is taken as Peppa, while the base class takes index
            // 1 as the dog.
            Peppa = CharacterHolder1.GetInstance().characters[peppa];
        }

        #region InitStatesAndFunctions
        protected override void InitAndFillListOfDialogs()
        {
            listOfFuncts  = new System.Collections.Generic.List<System.Func<float>>();
            listOfFuncts.Add(IsThatBottleOfWaterOfficer);
            listOfFuncts.Add(YesPeppa);
            listOfFuncts.Add(ButYouCanNotCarryWaterOfficer);
            listOfFuncts.Add(SorryPeppa);
            listOfFuncts.Add(IWillDrinkItHere);
            listOfFuncts.Add(TakeBottleStartAnimation); //начало анимации
            listOfFuncts.Add(ЕverythingIsOkOfficer);
            listOfFuncts.Add(TakeBagFromTableAndPutOnTrackOfficer);
            listOfFuncts.Add(GetLengthOfLastAnimationWhenDogTakeBag);
        }

        private float IsThatBottleOfWaterOfficer()
        {
            float time = soundManager.Play("BottleOfWater");
            eventsHandler.ExecuteEvent("DogChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;
        }

        private float YesPeppa()
        {
            float time = soundManager.Play("YesOfficer");
            eventsHandler.ExecuteEvent("PeppaChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;
        }

        private float ButYouCanNotCarryWaterOfficer()
        {
            float time = soundManager.Play("YouCanHaveWaterOnPlane");
            eventsHandler.ExecuteEvent("DogChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;
        }

        private float SorryPeppa()
        {
            float time = soundManager.Play("SorryOfficer");
            eventsHandler.ExecuteEvent("PeppaChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;
        }

        private float IWillDrinkItHere()
        {
            float time = soundManager.Play("IDrinkItHere");
            eventsHandler.ExecuteEvent("PeppaChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;
        }

        private float TakeBottleStartAnimation()
        {
            // Returns zero, so no wait time is reported for the drink state change.
            float time = 0f;
            eventsHandler.ExecuteEvent("PeppaChangeState", "DrinkState");
            countOfElements.Increment();
            return time;
        }

        private float FirstPartOfDrinkingFromBottleAnimLenth()
        {
            countOfElements.Increment();
            return GetRealTimeOfAnimationDrink(Peppa);
        }

        private float SecondPartOfDrinkingFromBottleAnimLenth()
        {
            countOfElements.Increment();
            return GetRealTimeOfAnimationDrink(Peppa);
        }

        public override bool IsAllPhrasesSad()
        {
            // Becomes true once all nine steps have run, e.g. when the last step moves the counter
            // from 8 to 9.
            bool isIt = countOfStates == countOfElements.GetCounter();
            return isIt;
        }

        #endregion
    }

}
