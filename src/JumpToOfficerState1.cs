using UnityEngine;
/// <summary>
/// State in which the pet jumps to the customs officer.
/// </summary>
public class JumpToOfficerState1:State1
{
    public override void Execute()
    {}

	public override void Enter(Character1 character)
	{
		base.Enter(character);
		character.Animator.SetTrigger("JumpToOfficer");
	}

    public override void Enter()
    {
        characherUnit.Animator.SetTrigger("JumpToOfficer");
    }
}
