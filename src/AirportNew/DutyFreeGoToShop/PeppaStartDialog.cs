/*
 * Scripts Peppa's opening duty-free line: one voice line spoken in her talking state with her eyes
 * turned to the main camera, then a return to idle after a 0.6-second pause. Unlike
 * FinalDialogInDutyFree, _time is not precomputed; each step adds its own duration as it runs.
 */
using AirportNew.CommonAbstractClasses;
using AirportNew.Character;
using AirportNew.AirportEnums.States;
using AirportNew.SoundManager;
using UnityEngine;

namespace AirportNew.DutyFreeGoToShop
{
	public class PeppaStartDialog : ADialog
	{
		private ACharacter _peppa;
		private EyesAdjuster _peppaAdjuster;
		
		public PeppaStartDialog( ISoundManager soundManager, ACharacter peppa, EyesAdjuster peppaAdjuster) : base( soundManager)
		{
			_peppaAdjuster = peppaAdjuster;
			_peppa = peppa;
			
			_offset.SetOffset( 0.6f);
			
			FillListOfDialogs();
		}

		protected override void FillListOfDialogs()
		{
			_listOfFuncts.Add( DutyFreeDescribe);
			_listOfFuncts.Add( EndOfPeppasSpeachAndChagneState);
		}

		private float WeSoHurry()
		{
			float timeRemainedOfSound = _soundManager.PlayVoice( "hp-39");
			_peppa.ChangeStateBehaviour( StateEnum.IDLE_TALK_STATE);
			_time += timeRemainedOfSound;
			return timeRemainedOfSound;
		}
		
		private float EndOfPeppasSpeachAndChagneState()
		{
			_peppa.ChangeStateBehaviour( StateEnum.IDLE_STATE);
			_time += _offset.GetOffset();
			return _offset.GetOffset();
		}

		private float DutyFreeDescribe()
		{
			float timeRemainedOfSound = _soundManager.PlayVoice( "hp-10");
			_peppa.ChangeStateBehaviour( StateEnum.IDLE_TALK_STATE);
			_time += timeRemainedOfSound;
			// Camera.main is the camera tagged MainCamera; in this class, the adjuster's target is
			// set only in this step.
			_peppaAdjuster.Target = Camera.main.transform;
			return timeRemainedOfSound;
		}
	}
}
