/*
 * Scripts the shortest forbidden-item dialog: one line each from the dog and Peppa, a fade of the
 * saber on the table, closing the bag, and the shared closing steps.
 */
using UnityEngine;

namespace XRay
{

    public class DialogueAboutSaber : ADialogAboutForbiddenThing
    {
        /// <summary>
        /// Plays the same role as countOfStates in the other dialogs and must match the seven list
        /// entries.
        /// </summary>
        private const int maxDialogs = 7;

        public DialogueAboutSaber()
        {
            InitAndFillListOfDialogs();
        }

        #region InitStatesAndFunctions
        protected override void InitAndFillListOfDialogs()
        {
            listOfFuncts = new System.Collections.Generic.List<System.Func<float>>();
            listOfFuncts.Add(InYourSuitcasePirateSaberOfficer);
            listOfFuncts.Add(OurSaberIsNoRealPeppa);
            listOfFuncts.Add(FadeOfSaber);
            listOfFuncts.Add(bagsCloser.SetAnimation);
            listOfFuncts.Add(ЕverythingIsOkOfficer);
            listOfFuncts.Add(TakeBagFromTableAndPutOnTrackOfficer);
            listOfFuncts.Add(GetLengthOfLastAnimationWhenDogTakeBag);
        }

        private float InYourSuitcasePirateSaberOfficer()
        {
            float time = soundManager.Play("PirateSwordInHere");
            eventsHandler.ExecuteEvent("DogChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;
        }

        private float OurSaberIsNoRealPeppa()
        {
            float time = soundManager.Play("OurSwordIsnotReal");
            eventsHandler.ExecuteEvent("PeppaChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;
        }

        private float FadeOfSaber()
        {
            // The wait time comes from the items controller's fade, not a sound clip.
            float time = ServiceLocator.Services.Instanсe.Get<CommonItemsInBagsOnTableController1>().FadeItemInBagOnTableAndGetItTime();
            countOfElements.Increment();
            return time;
        }

        public override bool IsAllPhrasesSad()
        {
            bool isIt = maxDialogs == countOfElements.GetCounter();
            return isIt;
        }
        #endregion
    }

}
