/*
 * Animator state behaviour that plays its sound clip about every 0.5 seconds while the state runs,
 * with sound volume lowered to 0.4. It restores the volume to 1 on exit.
 */
using UnityEngine;

public class TicketBehaviour : StateMachineBehaviour 
{
	private bool _play = false;
	private float _time = 0f;

	override public void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (_time <= 0f)
		{
			_play = true;
		}

		if (_play)
		{
			_play = false;
			AudioController.PlaySound("kartochka nad sideniem", AudioController.StreamGroup.FX, 1, false, 1);
			AudioController.SetSoundsVolume(0.4f);
		}

		_time += Time.deltaTime;

		// Resetting to 0 makes the next update play the sound again; at 60 fps that happens after
		// about 30 frames.
		if (_time >= 0.5f)
		{
			_time = 0f;
		}
	}

	override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		AudioController.SetSoundsVolume(1f);
	}
}
