/*
 * Jump state: both Enter overloads fire the Jump trigger, the parameterless one on the stored
 * characherUnit, and Execute is empty.
 */
using UnityEngine;
/// <summary>
/// Класс состояния прыжка крокодила
/// </summary>
public class JumpState:State1
{
    public override void Execute()
	{
		
	}

	public override void Enter(Character1 character)
	{
		base.Enter(character);
		character.Animator.SetTrigger("Jump");	
	}
    public override void Enter()
    {
        characherUnit.Animator.SetTrigger("Jump");
    }
}
