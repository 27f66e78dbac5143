using UnityEngine;

public class DrinkState:State
{
	public override void Execute()
	{

	}

	public override void Enter(Character character)
	{
		base.Enter(character);
		character.Animator.SetTrigger("Drink");	
	}
    public override void Enter()
    {
        characherUnit.Animator.SetTrigger("Drink");
    }
}
