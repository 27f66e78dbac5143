using UnityEngine;

/// <summary>
/// Класс состояния игуаны при вылете из клетки
/// </summary>
public class AfraidState:State1
{
    public override void Execute()
    {
    }

	public override void Enter(Character1 character)
	{
		base.Enter(character);
		character.Animator.SetTrigger("Fright");	
	}
    public override void Enter()
    {
        characherUnit.Animator.SetTrigger("Fright");
    }
}
