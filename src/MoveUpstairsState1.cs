using UnityEngine;
/// <summary>
/// State in which the character climbs the stairs, walking on.
/// </summary>
public class MoveUpstairsState1:State1
{
	public override void Execute()
	{
		characherUnit.Move ();
	}

	public override void Enter(Character1 character)
	{
		base.Enter(character);
		character.Animator.SetTrigger ("MoveUpstairs");
	}

    public override void Enter()
    {
        characherUnit.Animator.SetTrigger("MoveUpstairs");
    }
}
