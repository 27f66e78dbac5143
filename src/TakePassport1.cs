using UnityEngine;
/// <summary>
/// State in which the character takes the stamped passport back.
/// </summary>
public class TakePassport1:State1
{
    public override void Execute()
    {}

	public override void Enter(Character1 character)
	{
		base.Enter(character);
		character.Animator.SetTrigger("TakePassport");
	}

    public override void Enter()
    {
        characherUnit.Animator.SetTrigger("TakePassport");
    }
}
