/*
 * Shared base for dialogs about a forbidden item in a bag: it builds a BagsCloser on the same step
 * counter, fetches the dog character, and supplies closing steps that subclasses append to their
 * lists. Every step here bumps the counter so the next StartFinalDialog call moves on.
 */
using UnityEngine;

namespace XRay
{
    public abstract class ADialogAboutForbiddenThing : ADialog
    {
        protected BagsCloser bagsCloser;
        protected Character1 Dog;   

        public ADialogAboutForbiddenThing()
        {
            bagsCloser = new BagsCloser(countOfElements);
            const int idxOfDog = 1;
            Dog = CharacterHolder1.GetInstance().characters[idxOfDog];
        }


        protected float ЕverythingIsOkOfficer()
        {
            float time = soundManager.Play("AllRight");
            eventsHandler.ExecuteEvent("DogChangeState", "IdleTalkState");
            countOfElements.Increment();
            return time;
        }

        /// <summary>
        /// Returns zero; the length of the take animation is reported by
        /// GetLengthOfLastAnimationWhenDogTakeBag, the step that follows this one in each list.
        /// </summary>
        protected float TakeBagFromTableAndPutOnTrackOfficer()
        {
            float time = 0;
            eventsHandler.ExecuteEvent("DogChangeState", "TakeState");
            countOfElements.Increment();        
            return time;
        }

        protected float GetRealTimeOfAnimationDrink(Character1 character)
        {
            // Reads the first clip playing on layer 0; an empty array makes the index below throw.
            AnimatorClipInfo[] clipInfo = character.Animator.GetCurrentAnimatorClipInfo(0);

            float lengthOftakeBag = clipInfo[0].clip.length;
            return lengthOftakeBag;
        }

        protected float GetLengthOfLastAnimationWhenDogTakeBag()
        {
            countOfElements.Increment();
            return GetRealTimeOfAnimationDrink(Dog);
        }
    }
}
