/*
 * Scripts the lizard dialog: the constructor spawns the lizard from a prefab beside the bag, and
 * seventeen steps mix dog and Peppa lines with DOTween moves of the pet. Movement steps return the
 * tween duration while DOTween applies a separate start delay, so the reported time is shorter
 * than the real motion. The bag is closed mid-dialog, after the lizard leaves the table, and the
 * lizard object is destroyed when its last jump completes.
 */
using UnityEngine;
using DG.Tweening;

namespace XRay
{
    public class DialogueAboutLizard : ADialogAboutForbiddenThing
    {
        private const int countOfStates = 17;

        private Character1 pet;

        public DialogueAboutLizard(GameObject prefab)
        {
            // The list can be filled before pet is set because steps only read pet when they run.
            InitAndFillListOfDialogs();
            var look = GameObject.Instantiate(prefab);
            look.transform.position = new Vector3(-1.9f, 1.57f, 0f);
            // Stored as Character1; if the prefab has no Lizard1 this is null and the move steps
            // throw.
            pet = look.GetComponent<Lizard1>();
        }


        #region InitStatesAndFunctions
        protected override void InitAndFillListOfDialogs()
        {
            listOfFuncts = new System.Collections.Generic.List<System.Func<float>>();
            listOfFuncts.Add(WhatItIsOfficer);
            listOfFuncts.Add(AnimationOfPet);
            listOfFuncts.Add(ItIs);
            listOfFuncts.Add(NameOfPet);
            listOfFuncts.Add(HeCanNotFlyWithYouOfficer);
            listOfFuncts.Add(CanHeLiveWithYouPeppa);
            listOfFuncts.Add(AtMyPlaceOfficer);
            listOfFuncts.Add(BeSureToTakeHimBackPeppa);
            listOfFuncts.Add(DoYouWantToLiveAtСustomsOfficial);
            listOfFuncts.Add(LizardJumpFromTable);
            // The method group binds to the bagsCloser created in the base constructor, which has
            // already run, so it is non-null here.
            listOfFuncts.Add(bagsCloser.SetAnimation);
            listOfFuncts.Add(LizardJumpToOficer);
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
            float time = soundManager.Play("lizard");
            eventsHandler.ExecuteEvent("PeppaChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;
            
        }

        private float AnimationOfPet()
        {           
            // The move starts after 0.5 s and lasts 0.5 s, yet only 0.5 is returned, so the jump
            // ends about 1.0 s after the call.
            float time = 0.5f;
            eventsHandler.ExecuteEvent("LizardChangeState", "JumpState");
            countOfElements.Increment();
            pet.transform.DOMove(new Vector3(-0.4f, 1.5f, 0f), time).SetDelay(0.5f);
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

        private float LizardJumpFromTable()
        {
            // Starts the lizard's jump and the dog's fright together; the 0.4 s move begins after
            // a 0.2 s delay and ends about 0.6 s in.
            float time = 0.4f;
            eventsHandler.ExecuteEvent("LizardChangeState", "JumpFromTableState");
            eventsHandler.ExecuteEvent("DogChangeState", "AfraidState");
            countOfElements.Increment();
            pet.transform.DOMove(new Vector3(1.88f, -0.2f, 0f), time).SetDelay(0.2f);
            return time;
        }

        private float LizardJumpToOficer()
        {
            float time = 1.5f;
            eventsHandler.ExecuteEvent("LizardChangeState", "JumpToOfficerState");
            countOfElements.Increment();
            // Returns 1.5 while the move really ends at 2.0 s because of the 0.5 s delay;
            // completion destroys the lizard.
            Tweener jumptTween = pet.transform.DOMove(new Vector3(8f, -0.2f, 0f), time).SetDelay(0.5f);
            jumptTween.OnComplete(OnCompleteLizardJumpToOfficer);
            return time;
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
            // True once all 17 steps have advanced the counter.
            bool isIt = countOfStates == countOfElements.GetCounter();
            return isIt;
        }

        private void OnCompleteLizardJumpToOfficer()
        {
            // After this pet is null, so no later step may touch it; the remaining steps only
            // speak and animate the dog and Peppa.
            GameObject.Destroy(pet.gameObject);
            pet = null;
        }
#endregion
    }
}
