/*
 * Places the fasten-belts mini-game's passengers on chairs and drives their seated animations. The
 * passenger names stored through SetNamesOfPassengersExport decide which chair each named
 * passenger goes to. FillSeatings then moves those passengers and sets their sorting layers. It
 * reorders the passenger list so named passengers come first, in name order, rebuilds the animator
 * list in that same order, and starts every idle sit animation. Because the animator list is
 * rebuilt, the index taken by SetPassengerAnimationToFasten refers to the reordered list, not the
 * inspector order.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using AirportNew.Character;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public class SM_FB_CharacterController : MonoBehaviour, I_SM_FB_CharacterControllerExportParams, I_SM_FB_CharacterControllerGettersSetters, I_SM_FB_CharacterController
    {
        #region UNITY INSPECTOR VARIABLES
        [SerializeField] private ACharacter       _stewardess;
        /// <summary>
        /// Holds the inspector order until FillSeatings; afterwards it holds the reordered list
        /// built in SetPassengerOnSeating.
        /// </summary>
        [SerializeField] private List<ACharacter>  _passengers;
        /// <summary>
        /// Chair point k receives the passenger whose name is k-th in the exported names, so this
        /// list needs at least as many entries as there are names.
        /// </summary>
        [SerializeField] private List<Transform>  _chairsPointsForPassengers;
        #endregion

        #region PRIVATE VARIABLES
        /// <summary>
        /// Kept parallel to _passengers, so entry i is the Animator of passenger i; it is filled in
        /// Awake and rebuilt after reordering.
        /// </summary>
        private readonly List<Animator>       _animatorsPassengers = new List<Animator>();
        /// <summary>
        /// Empty by default, in which case FillSeatings moves nobody and keeps the inspector order.
        /// </summary>
        private List<string>       _namesOfPassengersExport = new List<string>();
        #endregion

        #region UNITY METHODS
        private void Awake()
        {
            InitAnimatorsPassengersList();
        }

        private void Start()
        {
            AssertVariables();
        }
        #endregion

        #region INIT
        private void AssertVariables()
        {
        }
        #endregion

        /// <summary>
        /// Stores the list reference as given; it must be set before FillSeatings to have any
        /// effect.
        /// </summary>
        public void SetNamesOfPassengersExport(List<string> namesOfPassengers)
        {
            _namesOfPassengersExport = namesOfPassengers;
        }

        public ACharacter GetStewardess()
        {
            return _stewardess;
        }

        public List<ACharacter> GetPassengers()
        {
            return _passengers;
        }

        /// <summary>
        /// Seating must come first, because the animation loop walks the animator list that seating
        /// rebuilds.
        /// </summary>
        public void FillSeatings()
        {
            SetPassengerOnSeating();
            SetPassengersAnimationsToSeat();
        }

        /// <summary>
        /// Index into the reordered list. Example: names ["B","A"] with passengers [A,B,C] give the
        /// order [B,A,C], so index 0 triggers passenger B, the one sitting at chair 0.
        /// </summary>
        public void SetPassengerAnimationToFasten(int indexOfPassenger)
        {
            _animatorsPassengers[indexOfPassenger].SetTrigger("needFastenBelts");
        }

        #region PRIVATE PASSENGERS METHODS
        private void InitAnimatorsPassengersList()
        {
            for(int i = 0; i < _passengers.Count; i++)
            {
                Animator animTemp = _passengers[i].GetComponent<Animator>();
                _animatorsPassengers.Add(animTemp);
            }
        }

        private void SetPassengerOnSeating()
        {
            var tempPassangerList = new List<ACharacter>();
            // The outer loop over names keeps name order in the result. Each passenger whose
            // GameObject name matches name i is moved to chair i, given a layer and appended. Two
            // passengers sharing a name would both go to chair i.
            for(int i = 0; i < _namesOfPassengersExport.Count; i++)
            {
                for(int j = 0; j < _passengers.Count; j++)
                {
                    if(IsPassengerNameEqualToNameFromList(j, i))
                    {
                        tempPassangerList.Add(_passengers[j]);
                        SetPassengerPosition(j, i);
                        // Runs before the reorder, so j still indexes the inspector order in which
                        // the match was found.
                        SetPassengerSortingLayer(j, i);
                    }
                }
            }

            // The seating game names the six it seated; the passengers it did not name keep their places, after them.
            tempPassangerList.AddRange(_passengers.FindAll(p => !tempPassangerList.Contains(p)));
            RearrangePassengers(tempPassangerList);
            RearrangeAnimatorsPassengers();
        }

        private bool IsPassengerNameEqualToNameFromList(int countPassengers, int countNames)
        {
            return _passengers[countPassengers].name == _namesOfPassengersExport[countNames];
        }

        private void SetPassengerPosition(int countPassengers, int countNames)
        {
            _passengers[countPassengers].transform.position = _chairsPointsForPassengers[countNames].position;
        }

        private void RearrangePassengers(List<ACharacter> tempList)
        {
            _passengers.Clear();
            _passengers = tempList;
        }

        private void RearrangeAnimatorsPassengers()
        {
            _animatorsPassengers.Clear();
            for(int i = 0; i < _passengers.Count; i++)
            {
                Animator animTemp = _passengers[i].GetComponent<Animator>();
                _animatorsPassengers.Add(animTemp);
            }
        }
        #endregion

        #region ENUMERATORS
        /// <summary>
        /// Takes the renderers from the passenger's I_SM_PassengerGettersSetters component and
        /// gives all of them one layer, chosen by the seat index.
        /// </summary>
        private void SetPassengerSortingLayer(int indexPassenger, int indexSeating)
        {
            string sortingLayerStr = GetSortingLayerForPassenger(indexSeating);
            var passengerInterface = _passengers[indexPassenger].GetComponent<I_SM_PassengerGettersSetters>();
            List<SpriteRenderer> passengerSpriteRendererContainer = passengerInterface.GetSpriteRendererContainer();

            SetSortingLayer(passengerSpriteRendererContainer, sortingLayerStr);
        }

        /// <summary>
        /// Even seats 0 to 6 get the background layer and odd seats 1 to 7 the foreground layer;
        /// any other index returns string.Empty.
        /// </summary>
        private string GetSortingLayerForPassenger(int indexSeating)
        {
            if(IsSeatingBG(indexSeating))
                return "Salon/Character_BG";
            if(IsSeatingFG(indexSeating))
                return "Salon/Character_FG";

            return string.Empty;
        }

        private bool IsSeatingBG(int indexSeating)
        {
            return indexSeating == 0 || indexSeating == 2 || indexSeating == 4 || indexSeating == 6;
        }

        private bool IsSeatingFG(int indexSeating)
        {
            return indexSeating == 1 || indexSeating == 3 || indexSeating == 5 || indexSeating == 7;
        }

        private void SetSortingLayer(List<SpriteRenderer> passengerSpriteRendererContainer, string sortLayer)
        {
            for(int i = 0; i < passengerSpriteRendererContainer.Count; i++)
            {
                passengerSpriteRendererContainer[i].sortingLayerName = sortLayer;
            }
        }
        #endregion

        #region PASSENGERS ANIMATION METHODS
        private void SetPassengersAnimationsToSeat()
        {
            for(int i = 0; i < _animatorsPassengers.Count; i++)
            {
                // Random.Range with int arguments returns a whole number from 0 to 1999. For the
                // first 0.1 seconds each passenger plays idle_sit at its own random speed, so the
                // passengers reach different frames before ResetAnimatorSpeed sets the speed back
                // to 1.
                _animatorsPassengers[i].speed = Random.Range(0, 2000);
                StartCoroutine(ResetAnimatorSpeed(_animatorsPassengers[i]));
                _animatorsPassengers[i].Play("idle_sit");
            }
        }
        #endregion
        #region CO-ROUTINE
        /// <summary>
        /// The wait comes first, so the reset lands 0.1 seconds after StartCoroutine, after Play
        /// has already started the state.
        /// </summary>
        private IEnumerator ResetAnimatorSpeed(Animator animator)
        {
            yield return new WaitForSeconds(0.1f);
            animator.speed = 1;
        }
        #endregion
    }
}
