/*
 * Seats the passengers in the cabin. A list of names, either the default below or one replaced
 * from outside, is matched against the passenger objects by GameObject name. Each match is moved
 * to the seat point at the name's index and given a sorting layer chosen by that index. Afterwards
 * every passenger's Animator plays the sitting idle clip, briefly at a random speed. Animators are
 * collected in Awake from the inspector list, and FillSeatings is the entry point, which can run
 * after SetNamesOfPassengersExport.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AirportNew.Character;

namespace AirportNew.GamesInsidePlane.SecurityMeasures {
    public class SM_CharacterController : MonoBehaviour, I_SM_CharacterControllerExportParams, I_SM_CharacterControllerGettersSetters, I_SM_CharacterController {

		[SerializeField] private ACharacter _stewardess;
		[SerializeField] private List<ACharacter> _passengers;
		private List<Animator> _animatorsPassengers;
		[SerializeField] private List<Transform> _chairsPointsForPassengers;
		
		#region ExportNamesOfPassengersFromPrevSceneController

		/// <summary>
		/// These default names are used when SetNamesOfPassengersExport is never called; the list
		/// order is the seat order, so name i pairs with seat point i.
		/// </summary>
		private List<string> _namesOfPassengersExport = new List<string>(){
			"Hippo_Papa",
			"Hippo_Mama",
			"Hippo_George",
			"Hippo_Peppa",
			"Leo_Grandpa",
			"Leo_Son",
			"Leo_Grandpa",
			"Racoon_Grandma"
		};
		#endregion

		private void Awake() {
			InitAnimationsPassengersList();
		}
		private void Start() {
			AssertVariables();
		}
		private void AssertVariables() {
			
		}
		#region Getters

		public ACharacter GetStewardess() {
			return _stewardess;
		}
		public List<ACharacter> GetPassengers() {
			return _passengers;
		}
		#endregion
		#region Setters

		/// <summary>
		/// This stores the caller's list reference; any name that matches a passenger at an index
		/// past the end of _chairsPointsForPassengers throws ArgumentOutOfRangeException in
		/// SetPassengerPosition.
		/// </summary>
		public void SetNamesOfPassengersExport(List<string> namesOfPassengers) {
			_namesOfPassengersExport = namesOfPassengers;
		}
		#endregion
		#region FillSeatings

		public void FillSeatings() {
			SetPassengerOnSeating();
			SetPassengersAnimationsToSeat();
		}
		#endregion
		#region InitAnimationsList

		private void InitAnimationsPassengersList() {
			_animatorsPassengers = new List<Animator>();
			// A passenger without an Animator adds a null entry, which fails later in
			// SetPassengersAnimationsToSeat.
			for (int i = 0; i < _passengers.Count; i++) {
				Animator passengerAnimator = _passengers[i].GetComponent<Animator>();
				_animatorsPassengers.Add(passengerAnimator);
			}
		}
		#endregion
		#region SetPassengerOnSeating

		private void SetPassengerOnSeating() {
			// Every name is compared with every passenger, so a name listed twice moves the same
			// passenger twice and the later index decides its seat and layer; a name with no
			// matching passenger is skipped.
			for (int countNames = 0; countNames < _namesOfPassengersExport.Count; countNames++) {
				for (int countPassengers = 0; countPassengers < _passengers.Count; countPassengers++) {
					if (IsPassengerNameEqualToNameFromList(countPassengers, countNames)) {
						SetPassengerPosition(countPassengers, countNames);
						SetPassengerSortingLayer(countPassengers, countNames);
					}
				}
			}
		}
		private bool IsPassengerNameEqualToNameFromList(int countPassengers, int countNames) {
			return _passengers[countPassengers].name == _namesOfPassengersExport[countNames];
		}
		private void SetPassengerPosition(int countPassengers, int countNames) {
			_passengers[countPassengers].transform.position = _chairsPointsForPassengers[countNames].position;
		}
		private void SetPassengerSortingLayer(int indexPassenger, int indexSeating) {
			string sortLayer = GetSortingLayerForPassenger(indexSeating);
			// Each passenger object must carry an I_SM_PassengerGettersSetters component, or this
			// lookup returns null and the next line throws.
			I_SM_PassengerGettersSetters passengerGettersSettersInterface = _passengers[indexPassenger].GetComponent<I_SM_PassengerGettersSetters>();
			List<SpriteRenderer> passengerSpriteRendererContainer = passengerGettersSettersInterface.GetSpriteRendererContainer();
			SetSortingLayer(passengerSpriteRendererContainer ,sortLayer);
		}
		/// <summary>
		/// Even seat indices get the MG layer and odd ones get FG; for example, seat 3 gives
		/// Salon/Character_FG. Indices above 7 fall through to string.Empty.
		/// </summary>
		private string GetSortingLayerForPassenger(int indexSeating) {
			if (IsSeatingBG(indexSeating)) {
				return "Salon/Character_MG";
			} else if (IsSeatingFG(indexSeating)) {
				return "Salon/Character_FG";
			}
			return string.Empty;
		}
		private bool IsSeatingBG(int indexSeating) {
			return indexSeating == 0 || indexSeating == 2 || indexSeating == 4 || indexSeating == 6;
		}
		private bool IsSeatingFG(int indexSeating) {
			return indexSeating == 1 || indexSeating == 3 || indexSeating == 5 || indexSeating == 7;
		}
		private void SetSortingLayer(List<SpriteRenderer> passengerSpriteRendererContainer, string sortLayer) {
			for (int count = 0; count < passengerSpriteRendererContainer.Count; count++) {
				passengerSpriteRendererContainer[count].sortingLayerName = sortLayer;
			}
		}
		#endregion
		#region SetAnimationsOnPassegners

		private void SetPassengersAnimationsToSeat() {
			string animationName = "idle_sit";
			for (int i = 0; i < _animatorsPassengers.Count; i++) {
				// Random.Range with int arguments returns 0 to 1999, so each animator plays the
				// clip at a different speed for 0.1 seconds before ResetAnimatorSpeed sets it back
				// to 1. This leaves passengers at different points in the clip. Every passenger in
				// the list is affected, whether seated or not.
				_animatorsPassengers[i].speed = Random.Range(0, 2000);
				StartCoroutine(ResetAnimatorSpeed(_animatorsPassengers[i]));
				_animatorsPassengers[i].Play(animationName);
			}
		}
		IEnumerator ResetAnimatorSpeed(Animator animator) {
			yield return new WaitForSeconds(0.1f);
			animator.speed = 1;
		}
		#endregion
	}
}
