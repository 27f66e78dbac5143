/*
 * Moves the family and a passer-by across the duty-free hall and restarts the seated waiting
 * characters' animators. Each Move method calls MoveX, puts the character into MOVE_STATE and
 * returns a delay in seconds, which DutyFreeLevelController's chain waits before its next link.
 * Each family move passes MoveX a callback that sets IDLE_STATE. The three inspector-filled lists
 * are read at fixed indices.
 */
using System.Collections;
using System.Collections.Generic;
using AirportNew.PrimitiveTypesInWrappers.Airport;
using UnityEngine;
using DG.Tweening;
using AirportNew.Character;
using AirportNew.CommonAbstractClasses;
using AirportNew.AirportEnums.States;
using AirportNew.AirportEnums;

namespace AirportNew.DutyFreeGoToShop
{
	public class CharactersController : ABaseController, ICharacterController
	{
		/// <summary>
		/// Delay returned after starting a family move, so the next link starts 0.3 seconds later.
		/// </summary>
		private const float _delayBeforeMove = 0.3f;
		private const float _delayBeforeAnotherPasserMove = 9.5f;
		private const int foxPasser = 0;
		private const float _timeDurignFamilyMoving = 5.0f;
		private const float _timeDuringGiraffeMoving = 9.0f;
		
		[SerializeField]
		private List< ACharacter> _familyCharacters;
		
		[SerializeField]
		private List< ACharacter> _passers;
		
		[SerializeField] //Expectants
		private List< ACharacter> _expectants;
		
		
		public float MoveHippoMamaToTheDutyFree()
		{
			_familyCharacters[0].MoveX( _timeDurignFamilyMoving, -3.03f, 
				()=> 
				{
					_familyCharacters[0].ChangeStateBehaviour( StateEnum.IDLE_STATE);
				});
			_familyCharacters[0].ChangeStateBehaviour( StateEnum.MOVE_STATE);
			return _delayBeforeMove;
		}
		
		public float MoveHippoPapaToTheDutyFree()
		{
			// The extra 5.5 seconds makes this method return 0.3 + 5.5 = 5.8, so the following
			// link waits 5.8 seconds instead of 0.3.
			Offset offsetDelay = new Offset(5.5f);
			
			_familyCharacters[1].MoveX( _timeDurignFamilyMoving, -5.26f, 
				()=> 
				{
					_familyCharacters[1].ChangeStateBehaviour( StateEnum.IDLE_STATE);
				});
			_familyCharacters[1].ChangeStateBehaviour( StateEnum.MOVE_STATE);

			return _delayBeforeMove + offsetDelay.GetOffset();
		}
		
		public float MoveGeorgeToTheDutyFree()
		{
			_familyCharacters[2].MoveX( _timeDurignFamilyMoving, -1.57f, 
				()=> 
				{
					_familyCharacters[2].ChangeStateBehaviour( StateEnum.IDLE_STATE);
				});
			_familyCharacters[2].ChangeStateBehaviour( StateEnum.MOVE_STATE);
			return _delayBeforeMove;
		}
		
		public float MovePeppaToTheDutyFree()
		{
			_familyCharacters[3].MoveX( _timeDurignFamilyMoving, -0.3f, 
				()=> 
				{
					_familyCharacters[3].ChangeStateBehaviour( StateEnum.IDLE_STATE);
				});
			_familyCharacters[3].ChangeStateBehaviour( StateEnum.MOVE_STATE);

			return _delayBeforeMove;
		}
		
		public float MoveFoxAcrossTheHallToLeft()
		{
			float delayBeforeFoxMoveToLeft = 0.2f;
			// The fox gets no callback and no state change; 6 is the duration and -12.97 the
			// target x.
			_passers[foxPasser].MoveX( 6, -12.97f);
			return delayBeforeFoxMoveToLeft;
		}
		
		public ACharacter GetCharacter( AirportEnums.DialogsDutyFreeEnum.FamilyEnum typeOfCharacter)
		{
			// Returns the element at index 3, the same character MovePeppaToTheDutyFree moves.
			return _familyCharacters[3];
		}
		
		public void EnableIdleSittingAnimationsToExpectants() { StartCoroutine( TriggetSeatStateFromExpectants()); }
		
		/// <summary>
		/// Rebinds each expectant's Animator, resetting it to its default state, with 0.2 seconds
		/// between them so the seated animations start out of step. With five expectants, the last
		/// restarts 0.8 seconds after the first.
		/// </summary>
		IEnumerator TriggetSeatStateFromExpectants()
		{
			for( int i = 0; i < _expectants.Count; i++)
			{
				_expectants[i].GetAnimator().Rebind();
				yield return new WaitForSeconds( 0.2f);
			}
		}
		
		public override void AssertVariables(){}
	}
}
