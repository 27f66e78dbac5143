/*
 * Creates and moves the family members in the duty-free mini-game scene. Callers first set both
 * character types and the visit count, then call CreateCharactersOnScene. That call picks a
 * creation strategy, then makes the shopper at the counter and the character leaving from the
 * previous visit, and points the shopper and the seller at each other. The Move methods start a
 * walk, footsteps and a laugh sound. Each returns the time the caller should wait, so a chain of
 * functions can schedule the next step.
 */
using System.Collections.Generic;
using AirportNew.Character;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonForDutyFreeInterfaces;
using AirportNew.CommonInterfaces;
using UnityEngine;
using AirportNew.AirportEnums.DialogsDutyFreeEnum;

namespace AirportNew.DutyFreeMiniGame
{
	public class DutyFreeMiniGameCharacterController : ABaseController , IDutyFreeMiniGameCharacterController
	{
		/// <summary>
		/// Prefabs handed to whichever family creator strategy is chosen.
		/// </summary>
		[SerializeField] private List<GameObject> _prefabsOrFamily;
		[SerializeField] private PummaSeller _pummaSeller;
		
		private ACharacter _currentCharacter;
		private ACharacter _characterFromLastVisitScene;
		
		private IFamilyCreate _familyCreator;

		private FamilyEnum _characterToCreateAsCurrent;
		private FamilyEnum _characterToCreateAsFromLastVisitScene;

		/// <summary>
		/// Visit counts 0 and 4 are treated alike: only one character is created for them.
		/// </summary>
		private int _countOfEnterToScene;

		public AudioSource Steps;
		
		private const int firstVisitScene = 0;
		private const int lastVisitScene = 4;

		public PummaSeller GetPumma()
		{
			return _pummaSeller;
		}
		
		public override void AssertVariables()
		{
		}
		
		public void CreateCharactersOnScene()
		{
			LogicOfInitFamilyCreator();

			// On the first and last visit one character fills both references, so the leaving
			// methods move, flip or destroy that same shopper.
			if (_countOfEnterToScene == firstVisitScene || _countOfEnterToScene == lastVisitScene)
			{
				_characterFromLastVisitScene = _currentCharacter = _familyCreator.CreateCharacter(_characterToCreateAsCurrent);
				// The shopper and the seller get each other as eye targets before their eye
				// tracking starts.
				_currentCharacter.GetComponent<EyesAdjuster>().Target = _pummaSeller.transform;
				_pummaSeller.gameObject.GetComponent<EyesAdjuster>().Target = _currentCharacter.transform;
				_currentCharacter.GetComponent<EyesAdjuster>().LookAtStart();
				_pummaSeller.gameObject.GetComponent<EyesAdjuster>().LookAtStart();
				return;
			}

			_currentCharacter = _familyCreator.CreateCharacter(_characterToCreateAsCurrent);
			_currentCharacter.GetComponent<EyesAdjuster>().Target = _pummaSeller.transform;
			_pummaSeller.gameObject.GetComponent<EyesAdjuster>().Target = _currentCharacter.transform;
			_currentCharacter.GetComponent<EyesAdjuster>().LookAtStart();
			_pummaSeller.gameObject.GetComponent<EyesAdjuster>().LookAtStart();

			// On other visits the leaving character is a separate object, and it gets no eye
			// target.
			_characterFromLastVisitScene = _familyCreator.CreateCharacter(_characterToCreateAsFromLastVisitScene);
		}

		public void SetTypeOfCurrentCharacter(FamilyEnum character)
		{
			_characterToCreateAsCurrent = character;
		}

		public void SetTypeOfCharacterFromLastScene(FamilyEnum character)
		{
			_characterToCreateAsFromLastVisitScene = character;
		}

		public void SetCountOfEnterToScene(int count)
		{
			_countOfEnterToScene = count;
		}

		public float ChangeDirectionOfCharacterFromLastVisitLevelFromScene()
		{
			// Returned so that the caller waits this long before its next step.
			var chengeDirTime = 0.1f;

			_characterFromLastVisitScene.paket.enabled = true;
			// Negating the x scale mirrors the character, for example 1 becomes -1, so it faces
			// the other way; paket is also enabled.
			_characterFromLastVisitScene.transform.localScale = new Vector3(
				_characterFromLastVisitScene.transform.localScale.x * -1f,
				_characterFromLastVisitScene.transform.localScale.y,
				_characterFromLastVisitScene.transform.localScale.z);

			return chengeDirTime;
		}


		public float MoveCharacterFromLastVisitLevelFromScene()
		{
			Steps.Play();
			var moveTime = 2f;
			// Walks to x = -12 over 2 seconds; DestroyCharacterFromLastVisitScene is passed as the
			// callback that runs afterwards.
			_characterFromLastVisitScene.MoveX(moveTime, -12f, DestroyCharacterFromLastVisitScene);
			_characterFromLastVisitScene.ChangeStateBehaviour(AirportEnums.States.StateEnum.MOVE_STATE);
			SetPersonLaught(_characterFromLastVisitScene.personType);
			return moveTime;
		}
		
		public float MoveAndChangeDirectionOfCharacterFromLastVisitLevelFromScene()
		{
			var moveTime = 2f;
			Steps.Play();
			_characterFromLastVisitScene.MoveX(moveTime, -12f, DestroyCharacterFromLastVisitScene);
			// Flips the character just after the walk starts; the 0.1 seconds this returns is not
			// added to the wait.
			ChangeDirectionOfCharacterFromLastVisitLevelFromScene();
			_characterFromLastVisitScene.ChangeStateBehaviour(AirportEnums.States.StateEnum.MOVE_STATE);
			SetPersonLaught(_characterFromLastVisitScene.personType);
			return moveTime;
		}


		public float MoveCurrentCharacterToTable()
		{
			Steps.Play();
			var moveTime = 2.5f;
			// Walks the shopper to x = -6.21 over 2.5 seconds; the callback passed here stops the
			// footsteps and switches the shopper to idle.
			_currentCharacter.MoveX(moveTime, -6.21f, СhangeStateOfCurrentCharFromMoveToIdle);
			_currentCharacter.ChangeStateBehaviour(AirportEnums.States.StateEnum.MOVE_STATE);
			SetPersonLaught(_currentCharacter.personType);
			return moveTime;
		}

		private void LogicOfInitFamilyCreator()
		{
			if (_countOfEnterToScene == firstVisitScene || _countOfEnterToScene == lastVisitScene)
			{
				_familyCreator = new LogicOfCreationCharactersWhenOnlyFirstEnterSceneHandler(_prefabsOrFamily);
			}
			else
			{
				// The many-visits strategy also receives both chosen types, while the single-visit
				// one gets only the prefabs.
				_familyCreator =
					new LogicOfCreationCharactersWhenManyTimesEnterSceneHandler(
						_prefabsOrFamily,
						_characterToCreateAsCurrent,
						_characterToCreateAsFromLastVisitScene);
	}
		}
		
		private void DestroyCharacterFromLastVisitScene()
		{
			// The reference is cleared after destroying, so no stale reference to the destroyed
			// object remains.
			Destroy(_characterFromLastVisitScene.gameObject);
			_characterFromLastVisitScene = null;
		}

		private void СhangeStateOfCurrentCharFromMoveToIdle()
		{
			Steps.Stop();
			_currentCharacter.ChangeStateBehaviour(AirportEnums.States.StateEnum.IDLE_STATE);
		}
		
		private void SetPersonLaught(Passanger current)
		{
			// Plays one laugh clip per passenger type; any other type plays nothing.
			switch (current)
			{
				case Passanger.Peppa:
					//звук пепы посмекес
					AudioController.PlaySound("Emocii Gippo2", AudioController.StreamGroup.FX);
					break;
				case Passanger.Mama:
					//звук смехта мамы 
					AudioController.PlaySound("Smex mamu2", AudioController.StreamGroup.FX);
					break;
				case Passanger.Papa:
					//звук смеха папы
					AudioController.PlaySound("Smex Papu leo", AudioController.StreamGroup.FX);
					break;
				case Passanger.George:
					//звук смеха георгии
					AudioController.PlaySound("dzi 3", AudioController.StreamGroup.FX);
					break;
			}
		}
	}
}
