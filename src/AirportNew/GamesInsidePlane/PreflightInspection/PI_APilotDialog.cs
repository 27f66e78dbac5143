/*
 * Shared base for pilot voice lines: it keeps the pilot character, sets the dialog offset to 0.5
 * before any subclass constructor body runs, and supplies a closing step that returns the pilot to
 * idle.
 */
using AirportNew.AirportEnums.States;
using AirportNew.Character;
using AirportNew.CommonAbstractClasses;
using AirportNew.SoundManager;

namespace AirportNew.GamesInsidePlane.PreflightInspection
{
	public abstract class PI_APilotDialog : ADialog
	{
		protected ACharacter _pilot;
		
		public PI_APilotDialog(ISoundManager soundManager, ACharacter pilot) : base(soundManager)
		{
			_pilot = pilot;
			_offset.SetOffset(0.5f);
		}
		
		public override void SetDialogToInitialState()
		{
			
		}

		protected override void FillListOfDialogs()
		{
			_listOfFuncts.Add(EndOfPilotSpeachAndChagneState);
		}

		/// <summary>
		/// Returns 0 so no extra wait is added after the switch to idle.
		/// </summary>
		protected float EndOfPilotSpeachAndChagneState()
		{
			float time = 0f;
			_pilot.ChangeStateBehaviour(StateEnum.IDLE_STATE);
			return time;
		}
		
		protected abstract void CountTimeOfThisDialog();
	}
}
