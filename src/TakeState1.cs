using UnityEngine;
/// <summary>
/// State in which the character takes the bag from the table.
/// </summary>
public class TakeState1:State1
{
    public override void Execute()
    {}

	public override void Enter(Character1 character)
	{
		base.Enter(character);
		character.Animator.SetTrigger("Take");
	}

    public override void Enter()
    {
        characherUnit.Animator.SetTrigger("Take");
    }
}
