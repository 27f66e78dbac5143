/*
 * Scripts a three-step closing exchange: a voice line, then a line spoken with the passed
 * character in its talking state, then a return to idle. The constructor fills the step list and
 * precomputes the total duration, so the duration is known before any step runs.
 */
using AirportNew.CommonAbstractClasses;
using AirportNew.SoundManager;
using AirportNew.Character;
using AirportNew.AirportEnums.States;

namespace AirportNew.DutyFreeCharacterBoughtItem
{
	public class FinalDialogInDutyFree : ADialog
	{
		private ACharacter _peppa;
		
		public FinalDialogInDutyFree( ISoundManager soundManager, ACharacter peppa) : base( soundManager)
		{
			_peppa = peppa;
			_offset.SetOffset( 0.4f);
			FillListOfDialogs();
			CountLengthOfDialog();
		}

		protected override void FillListOfDialogs()
		{
			_listOfFuncts.Add( PlanePrepateToFly);
			_listOfFuncts.Add( ItOutPlanePeppa);
			_listOfFuncts.Add( EndOfDialogAndChangeState);
		}

		private float PlanePrepateToFly()
		{
			float timeRemainedOfSound = _soundManager.PlayVoice( "dsp-1");
			return timeRemainedOfSound + _offset.GetOffset();
		}

		private float ItOutPlanePeppa()
		{
			float timeRemainedOfSound = _soundManager.PlayVoice( "hp-44");
			_peppa.ChangeStateBehaviour( StateEnum.IDLE_TALK_STATE);
			return timeRemainedOfSound;
		}
		
		private float EndOfDialogAndChangeState()
		{
			_peppa.ChangeStateBehaviour( StateEnum.IDLE_STATE);
			return _offset.GetOffset();
		}
		
		/// <summary>
		/// Sums the same parts the steps return, with the 0.4 offset counted twice. For example,
		/// clips of 2 and 3 seconds give 2 + 0.4 + 3 + 0.4 = 5.8 seconds.
		/// </summary>
		private void CountLengthOfDialog()
		{
			_time += _soundManager.GetLengthOfSoundItem( "dsp-1");
			_time += _offset.GetOffset();
			_time += _soundManager.GetLengthOfSoundItem( "hp-44");
			_time += _offset.GetOffset();
		}
	}
}
