/*
 * Scripts the pistol dialog: four spoken lines, a fade of the item in the bag on the table,
 * closing the bag, the officer's laughing all-clear, and the shared bag handover steps. The fade
 * step takes its wait time from the items controller instead of a sound clip.
 */
using UnityEngine;

namespace XRay
{
    public class DialogueAboutPistol : ADialogAboutForbiddenThing
    {
        private const int countOfStates = 9;

        private Character1 dog;
      

        public DialogueAboutPistol()
        {
            // Found by tag at construction; if no object carries the DogOfficer tag the lookup
            // returns null and the constructor throws.
            dog = GameObject.FindGameObjectWithTag("DogOfficer").GetComponent<Dog1>();
            InitAndFillListOfDialogs();
        }


        #region InitStatesAndFunctions
        protected override void InitAndFillListOfDialogs()
        {
            listOfFuncts = new System.Collections.Generic.List<System.Func<float>>();
            listOfFuncts.Add(IsThatGunOfficer);
            listOfFuncts.Add(JiIsPiratePeppa);
            listOfFuncts.Add(WeHaveRealPirateOfficer);
            listOfFuncts.Add(AlmostRealPeppa);
            listOfFuncts.Add(FadeOfPistol);
            // Closes the bag only after the pistol has faded out of it.
            listOfFuncts.Add(bagsCloser.SetAnimation);
            // Takes the place of the base all-clear step with a laughing clip, keeping the list at
            // nine entries to match countOfStates.
            listOfFuncts.Add(AllGood);
            listOfFuncts.Add(TakeBagFromTableAndPutOnTrackOfficer);
            listOfFuncts.Add(GetLengthOfLastAnimationWhenDogTakeBag);
        }

        private float IsThatGunOfficer()
        {
            float time = soundManager.Play("IsItGun");
            eventsHandler.ExecuteEvent("DogChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;
            
        }

        private float JiIsPiratePeppa()
        {
            float time = soundManager.Play("JiIsAPirate");
            eventsHandler.ExecuteEvent("PeppaChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;

        }

        private float WeHaveRealPirateOfficer()
        {
            float time = soundManager.Play("RealPirateHere");
            eventsHandler.ExecuteEvent("DogChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;
            
        }

        private float AlmostRealPeppa()
        {
            float time = soundManager.Play("AlmostReal");       
            eventsHandler.ExecuteEvent("PeppaChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;

        }

        private float FadeOfPistol()
        {
            // No character state event here; the returned fade time becomes this step's wait.
            float time = ServiceLocator.Services.Instanсe.Get<CommonItemsInBagsOnTableController1>().FadeItemInBagOnTableAndGetItTime();
            countOfElements.Increment();
            return time;


        }


        private float AllGood()
        {
            float time = soundManager.Play("EverythingAllRightLaught");
            eventsHandler.ExecuteEvent("DogChangeState", "IdleTalkState");
            Animator animator = dog.GetComponent<Animator>();
            countOfElements.Increment();
            return time;
        }

        public override bool IsAllPhrasesSad()
        {
            // True once all nine steps have run.
            bool isIt = countOfStates == countOfElements.GetCounter();
            return isIt;
        }
        #endregion
    }

}
