using UnityEngine;

/// <summary>
/// Класс состояния попугая при вылете из клетки
/// </summary>
public class AfraidSecondState:State
{
    public override void Execute()
    {
        
    }

	public override void Enter(Character character)
	{
		base.Enter(character);
        character.Animator.SetTrigger("FrightParrot");	
	}
    public override void Enter()
    {
        characherUnit.Animator.SetTrigger("FrightParrot");
    }
}
