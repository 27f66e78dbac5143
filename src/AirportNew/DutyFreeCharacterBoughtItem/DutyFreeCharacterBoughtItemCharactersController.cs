/*
 * Drives the characters of the scene after a duty free purchase. A loop started in Start makes two
 * seated passers take turns talking every five seconds. The family members at indices 0 to 3 are
 * walked to the same x position by DOTween moves, which the level controller calls one after
 * another; each move sets the walk state, starts a linear tween and returns a float for the
 * caller's chain. AsyncCharactersAnimation restarts the seller's and the family's animators with a
 * small stagger. The family list is indexed both by fixed positions and by FamilyEnum cast to int,
 * so its Inspector order has to match that enum.
 */
using AirportNew.AirportEnums;
using AirportNew.Character;
using AirportNew.CommonAbstractClasses;
using AirportNew.DutyFreeCharacterBoughtItem;
using AirportNew.DutyFreeGoToShop;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AirportNew.AirportEnums.DialogsDutyFreeEnum;
using AirportNew.AirportEnums.States;

namespace AirportNew.DutyFreeCharacterBoughtItem
{
    public class DutyFreeCharacterBoughtItemCharactersController : ABaseController, ICharacterController
    {
        /// <summary>
        /// Played when Peppa starts walking and stopped by the level controller before the scene
        /// changes.
        /// </summary>
        public AudioSource Steps;
        [SerializeField] private List<ACharacter> _listOfFamily = null;
        [SerializeField] private ACharacter _pumaSeller = null;
        [SerializeField] private List<ACharacter> _listOfPassers = null;

        /// <summary>
        /// Indices into _listOfPassers, not into the family list.
        /// </summary>
        const int _giraffe = 0;
        const int _leo = 1;

        /// <summary>
        /// Target world x for every family walk.
        /// </summary>
        private float pointOfFamilyDestanation = 11;

        protected override void Start()
        {
            base.Start();
            SetEntryStatesOfGirafe();
            StartTalkingProcessBetweenLeoAngGiraffe();
        }

        public override void AssertVariables()
        {
        }

        public ACharacter GetCharacter(FamilyEnum typeOfCharacter)
        {
            // Works only while FamilyEnum values match list positions; a value beyond the list
            // throws ArgumentOutOfRangeException.
            ACharacter character = _listOfFamily[(int)typeOfCharacter];
            return character;
        }

        /// <summary>
        /// Mama is index 0. Returns 0.3 rather than the 3-second tween length, so the returned
        /// value does not cover the walk.
        /// </summary>
        public float MoveMamaToTheEndOnHall()
        {
            float timeOfyourk = 3;
            float offset = 0.3f;

            _listOfFamily[0].transform.DOMoveX(pointOfFamilyDestanation, timeOfyourk).SetEase(Ease.Linear);
            _listOfFamily[0].ChangeStateBehaviour(StateEnum.MOVE_STATE);

            return offset;
        }
        /// <summary>
        /// Papa is index 1; unlike the other three moves, this one returns its whole 3.2-second
        /// tween time.
        /// </summary>
        public float MovePapaToTheEndOnHall()
        {
            float time = 3.2f;

            _listOfFamily[1].transform.DOMoveX(pointOfFamilyDestanation, time).SetEase(Ease.Linear);
            _listOfFamily[1].ChangeStateBehaviour(StateEnum.MOVE_STATE);
            return time;
        }
        public float MoveGeorgeToTheEndOnHall()
        {
            float timeOfyourk = 2;
            float offset = 0.3f;

            _listOfFamily[2].transform.DOMoveX(pointOfFamilyDestanation, timeOfyourk).SetEase(Ease.Linear);
            _listOfFamily[2].ChangeStateBehaviour(StateEnum.MOVE_STATE);

            return offset;
        }
        /// <summary>
        /// Peppa is index 3 and the only move that starts the steps sound.
        /// </summary>
        public float MovePeppaToTheEndOnHall()
        {
            Steps.Play();
            float timeOfyourk = 2;
            float offset = 0.4f;
            _listOfFamily[3].transform.DOMoveX(pointOfFamilyDestanation, timeOfyourk).SetEase(Ease.Linear);
            _listOfFamily[3].ChangeStateBehaviour(StateEnum.MOVE_STATE);
            return offset;
        }

        public void AsyncCharactersAnimation()
        {
            StartCoroutine(AsyncCharactersAnimationSetter());
        }

        private void StartTalkingProcessBetweenLeoAngGiraffe()
        {
            StartCoroutine(ProcessOfTalkingLeoAndGiraffe());
        }

        private void SetEntryStatesOfGirafe()
        {
            _listOfPassers[_giraffe].ChangeStateBehaviour(StateEnum.SEAT_TALK_STATE);
        }

        /// <summary>
        /// The seller is rebound at once, then each family member with a 0.2 s wait after each;
        /// with four members the last rebind happens at 0.6 s.
        /// </summary>
        private IEnumerator AsyncCharactersAnimationSetter()
        {
            _pumaSeller.GetAnimator().Rebind();
            for(int i=0;i<_listOfFamily.Count;i++)
            {
                  _listOfFamily[i].GetAnimator().Rebind();
                yield return new WaitForSeconds(0.2f);
            }
        }

        /// <summary>
        /// Runs until this component's coroutines stop. Time is summed from frame deltas and reset
        /// to 0 rather than reduced, so any overshoot past 5 s is dropped; the first swap comes 5 s
        /// after Start, when Leo begins talking.
        /// </summary>
        private IEnumerator ProcessOfTalkingLeoAndGiraffe()
        {
            float time = 0;
            float secondsToChangeStateOfPasser =5;

            bool isGirafeTalking=true;

            while(true)
            {
                time += UnityEngine.Time.deltaTime;
                if(time>=secondsToChangeStateOfPasser)
                {
                    time = 0; 
                    LogicOfSwitchStatesOfLeoAndGiraffe(ref isGirafeTalking);
                }
                yield return null;
            }
        }

        /// <summary>
        /// The flag is passed by ref so it lives in the coroutine's local and flips on each call;
        /// whichever passer is set to talk, the other is put back to the idle seat state.
        /// </summary>
        private void LogicOfSwitchStatesOfLeoAndGiraffe(ref bool isGirafeTalking)
        {
            if (isGirafeTalking)
            {
                isGirafeTalking = false;
                _listOfPassers[_leo].ChangeStateBehaviour(StateEnum.SEAT_TALK_STATE);
                _listOfPassers[_giraffe].ChangeStateBehaviour(StateEnum.IDLE_SEAT_STATE);
            }
            else
            {
                isGirafeTalking = true;
                _listOfPassers[_giraffe].ChangeStateBehaviour(StateEnum.SEAT_TALK_STATE);
                _listOfPassers[_leo].ChangeStateBehaviour(StateEnum.IDLE_SEAT_STATE);
            }
        }
    }
}
