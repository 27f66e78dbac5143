using UnityEngine;
/// <summary>
/// State in which the character rejoices (the joy animation).
/// </summary>
public class Joy1:State1
{
    public override void Execute()
    {}

	public override void Enter(Character1 character)
	{
		base.Enter(character);
		character.Animator.SetTrigger("Joy");
	}

    public override void Enter()
    {
        characherUnit.Animator.SetTrigger("Joy");
    }
}
