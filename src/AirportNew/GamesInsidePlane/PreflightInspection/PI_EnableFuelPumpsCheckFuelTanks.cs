/*
 * Pilot dialog for voice key p1-4: the constructor queues Dialog, which plays the clip and
 * switches the pilot to the talking idle state, then the inherited idle step, and precomputes
 * _time.
 */
using AirportNew.AirportEnums.States;
using AirportNew.Character;
using AirportNew.CommonAbstractClasses;
using AirportNew.SoundManager;

namespace AirportNew.GamesInsidePlane.PreflightInspection
{
	public class PI_EnableFuelPumpsCheckFuelTanks : PI_APilotDialog
	{
		public PI_EnableFuelPumpsCheckFuelTanks(ISoundManager soundManager, ACharacter pilot) : base(soundManager, pilot)
		{
			// The list must be filled before anything reads it; the offset is already set here by
			// the base constructor.
			FillListOfDialogs();
			CountTimeOfThisDialog();
		}
		
		protected override void FillListOfDialogs()
		{
			_listOfFuncts.Add(Dialog);
			base.FillListOfDialogs();
		}
	
		private float Dialog()
		{
			const string pilotSpeech = "p1-4";
			float time = _soundManager.PlayVoice(pilotSpeech);
			_pilot.ChangeStateBehaviour(StateEnum.IDLE_TALK_STATE);
			return time + _offset.GetOffset();
		}

		protected override void CountTimeOfThisDialog()
		{
			const string pilotSpeech = "p1-4";
			_time = _soundManager.GetLengthOfSoundItem(pilotSpeech);
			_time += _offset.GetOffset();
		}
		
	}
}
