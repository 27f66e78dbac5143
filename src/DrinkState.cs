/*
 * Drink state: both Enter overloads fire the animator's Drink trigger, and Execute does nothing.
 */
using UnityEngine;

public class DrinkState:State1
{
	public override void Execute()
	{

	}

	public override void Enter(Character1 character)
	{
		base.Enter(character);
		character.Animator.SetTrigger("Drink");	
	}
    public override void Enter()
    {
        characherUnit.Animator.SetTrigger("Drink");
    }
}
