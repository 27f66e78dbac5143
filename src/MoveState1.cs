using UnityEngine;
/// <summary>
/// State in which the character walks on (IdleState stops it).
/// </summary>
public class MoveState1:State1
{
	public override void Execute()
	{
		characherUnit.Move ();
	}

	public override void Enter(Character1 character)
	{
		base.Enter(character);
		character.Animator.SetFloat ("Speed", 1);
	}

    public override void Enter()
    {
        characherUnit.Animator.SetFloat("Speed", 1);
    }
}
