/*
 * Talking idle: entering sets the animator's IsTalking bool to true, and Execute does nothing.
 */
using UnityEngine;

public class IdleTalk:State1
{
	public override void Execute()
	{
		TalkIdle ();
	}

	public override void Enter(Character1 character)
	{
		base.Enter(character);
		character.Animator.SetBool ("IsTalking", true);
	}

	void TalkIdle()
	{		
	}
	public override void Enter()
	{
		characherUnit.Animator.SetBool ("IsTalking", true);
	}

}
