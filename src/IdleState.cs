/*
 * Stops a character's movement animations on entering idle. It zeroes the speed parameter of the
 * layer-0 run state being left, and for the lizard and parrot clones it fires ToIdle only from the
 * second entry onward.
 */
using UnityEngine;

/// <summary>
/// Состояние ожидания
/// </summary>
public class IdleState:State1
{
	/// <summary>
	/// Counts entries into this instance. It is raised before any check, so the first entry reads 1
	/// (no ToIdle) and the second reads 2 (ToIdle fires).
	/// </summary>
	int counter = 0;
	public override void Execute()
	{
		Idle ();
	}

	public override void Enter(Character1 character)
	{
		counter 	= counter + 1;
		base.Enter (character);
		// Type Dog1 skips every animator change here, while the parameterless Enter has no such
		// check.
		if (characherUnit.GetType ().Name != "Dog1") {
			if (character.Animator.GetCurrentAnimatorStateInfo(0).IsName("spec_run")) 
			{
				character.Animator.SetFloat ("JoySpeed", 0);
			}
			if (character.Animator.GetCurrentAnimatorStateInfo(0).IsName("spec_run_talk")) 
			{
				character.Animator.SetFloat ("SpecRunSpeed", 0);
			}
			if (character.name == "lizzard(Clone)" || character.name == "parrot(Clone)") {
				if (counter > 1) {
					character.Animator.SetTrigger ("ToIdle");
				}
			} else {
				character.Animator.SetFloat ("Speed", 0);
			}
		}
	}

	void Idle()
	{		
	}
	public override void Enter()
	{
		counter 	= counter + 1;
		if (characherUnit.Animator.GetCurrentAnimatorStateInfo(0).IsName("spec_run")) 
		{
			characherUnit.Animator.SetFloat ("JoySpeed", 0);
		}
		if (characherUnit.Animator.GetCurrentAnimatorStateInfo(0).IsName("spec_run_talk")) 
		{
			characherUnit.Animator.SetFloat ("SpecRunSpeed", 0);
		}
		if (characherUnit.name == "lizzard(Clone)" || characherUnit.name == "parrot(Clone)") {
			if (counter > 1) {
				characherUnit.Animator.SetTrigger ("ToIdle");
			}
		} else {
			characherUnit.Animator.SetFloat ("Speed", 0);
		}
	}

}
