using UnityEngine;
/// <summary>
/// State in which the character runs on while talking (spec_run_talk; IdleState stops it).
/// </summary>
public class SpecRunTalkState:State1
{
	public override void Execute()
	{
		characherUnit.Move ();
	}

	public override void Enter(Character1 character)
	{
		base.Enter(character);
		character.Animator.SetFloat ("SpecRunSpeed", 1);
	}

    public override void Enter()
    {
        characherUnit.Animator.SetFloat("SpecRunSpeed", 1);
    }
}
