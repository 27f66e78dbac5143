using UnityEngine;
/// <summary>
/// State in which the pet jumps down from the customs table.
/// </summary>
public class JumpFromTableState1:State1
{
    public override void Execute()
    {}

	public override void Enter(Character1 character)
	{
		base.Enter(character);
		character.Animator.SetTrigger("JumpFromTable");
	}

    public override void Enter()
    {
        characherUnit.Animator.SetTrigger("JumpFromTable");
    }
}
