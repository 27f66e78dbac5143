using UnityEngine;
/// <summary>
/// Класс состояния прыжка крокодила
/// </summary>
public class JumpState:State
{
    public override void Execute()
	{
		
	}

	public override void Enter(Character character)
	{
		base.Enter(character);
		character.Animator.SetTrigger("Jump");	
	}
    public override void Enter()
    {
        characherUnit.Animator.SetTrigger("Jump");
    }
}
