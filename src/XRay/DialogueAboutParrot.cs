/*
 * Scripts the parrot dialog: the constructor spawns the parrot from a prefab, then sixteen steps
 * alternate dog and Peppa lines with the parrot hopping out of the bag and flying off to the
 * right. DOTween runs the moves; callbacks on the flight tween frighten the dog when it starts and
 * destroy the parrot when it ends, while later steps keep running. The bag is closed right after
 * the parrot takes off.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace XRay
{
    public class DialogueAboutParrot : ADialogAboutForbiddenThing
    {
        private const int countOfStates = 16;

        private Character1 pet;


        public DialogueAboutParrot(GameObject prefab)
        {
            // Filling the list before pet is assigned is fine because steps only read pet when
            // they run.
            InitAndFillListOfDialogs();
            var look = GameObject.Instantiate(prefab);
            look.transform.position = new Vector3(0.56f, -1.57f, 0);
            pet = look.GetComponent<Parrot1>();
        }


        #region InitStatesAndFunctions

        protected override void InitAndFillListOfDialogs()
        {
            listOfFuncts = new System.Collections.Generic.List<System.Func<float>>();
            listOfFuncts.Add(WhatItIsOfficer);
            listOfFuncts.Add(JumpFromBag);          
            listOfFuncts.Add(ItIs);
            listOfFuncts.Add(NameOfPet);
            listOfFuncts.Add(HeCanNotFlyWithYouOfficer);
            listOfFuncts.Add(CanHeLiveWithYouPeppa);
            listOfFuncts.Add(AtMyPlaceOfficer);
            listOfFuncts.Add(BeSureToTakeHimBackPeppa);
            listOfFuncts.Add(DoYouWantToLiveAtСustomsOfficial);
            listOfFuncts.Add(ParrotJumpFromTableAndFlyToOfficer);
            // Follows the take-off step, which returns only its 0.6 s delay, so the bag closes
            // while the parrot is still flying.
            listOfFuncts.Add(bagsCloser.SetAnimation);
            listOfFuncts.Add(OutPetLikesYour);
            listOfFuncts.Add(LetStayOfficer);
            listOfFuncts.Add(ЕverythingIsOkOfficer);
            listOfFuncts.Add(TakeBagFromTableAndPutOnTrackOfficer);
            listOfFuncts.Add(GetLengthOfLastAnimationWhenDogTakeBag);
        }

        private float WhatItIsOfficer()
        {
            float time = soundManager.Play("WhatIsIt");
            eventsHandler.ExecuteEvent("DogChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;

        }

        private float ItIs()
        {
            float time = soundManager.Play("ThisIs");
            eventsHandler.ExecuteEvent("PeppaChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;

        }

        private float NameOfPet()
        {
            float time = soundManager.Play("parrot");
            eventsHandler.ExecuteEvent("PeppaChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;

        }

        private float JumpFromBag()
        {
            // The 1.5 s is both the returned wait and the tween delay, so the 0.28 s hop runs just
            // after the reported time and ends about 1.78 s after the call.
            float time = 1.5f;
            eventsHandler.ExecuteEvent("ParrotChangeState", "JumpState");
            countOfElements.Increment();
            pet.transform.DOMove(new Vector3(1.7f, -1.57f, 0f), 0.28f).SetDelay(time);
            return time;
        }

        private float HeCanNotFlyWithYouOfficer()
        {
            float time = soundManager.Play("ItCantFlyWithYou");
            eventsHandler.ExecuteEvent("DogChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;

        }

        private float CanHeLiveWithYouPeppa()
        {
            float time = soundManager.Play("WhatAPity");
            eventsHandler.ExecuteEvent("PeppaChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;
        }

        private float AtMyPlaceOfficer()
        {
            float time = soundManager.Play("WithMe");
            eventsHandler.ExecuteEvent("DogChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;
        }

        private float BeSureToTakeHimBackPeppa()
        {
            float time = soundManager.Play("WeBringItBack");
            eventsHandler.ExecuteEvent("PeppaChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;
        }

        private float DoYouWantToLiveAtСustomsOfficial()
        {
            float time = soundManager.Play("WouldYouLikeToLiveWithOfficer");
            eventsHandler.ExecuteEvent("PeppaChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;
        }

        private float ParrotJumpFromTableAndFlyToOfficer()
        {
            // time is the start delay and timeOffset the flight length: the flight runs from 0.6 s
            // to 3.3 s after the call, but only 0.6 is returned.
            float time = 0.6f;
            float timeOffset = 2.7f;
            eventsHandler.ExecuteEvent("ParrotChangeState", "JumpFromTableState");
            countOfElements.Increment();
            Tweener flyTween = pet.transform.DOMove(new Vector3(10f, 2.95f, 0f), timeOffset).SetDelay(time);
            // OnStart fires once the 0.6 s delay ends, so the dog's fright lines up with take-off
            // rather than with this step.
            flyTween.OnStart(OnStartParrotFly);
            flyTween.OnComplete(OnCompleteWhenParrotStopFlyDestroyIt);
            return time;
        }

        private void OnStartParrotFly()
        {
            eventsHandler.ExecuteEvent("DogChangeState", "AfraidSecondState");
        }

        private void OnCompleteWhenParrotStopFlyDestroyIt()
        {
            // pet is null afterwards; none of the later steps in the list use it.
            GameObject.Destroy(pet.gameObject);
            pet = null;
        }

        private float OutPetLikesYour()
        {
            float time = soundManager.Play("OurPetLikesYou");
            eventsHandler.ExecuteEvent("PeppaChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;

        }

        private float LetStayOfficer()
        {
            float time = soundManager.Play("ItCanLiveWithMe");
            eventsHandler.ExecuteEvent("DogChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;
        }

        public override bool IsAllPhrasesSad()
        {
            // True once the counter reaches 16, the number of list entries.
            bool isIt = countOfStates == countOfElements.GetCounter();
            return isIt;
        }
        #endregion
    }
}
