using UnityEngine;

/// <summary>
/// Класс состояния попугая при вылете из клетки
/// </summary>
public class AfraidSecondState:State1
{
    public override void Execute()
    {
        
    }

	public override void Enter(Character1 character)
	{
		base.Enter(character);
        character.Animator.SetTrigger("FrightParrot");	
	}
    public override void Enter()
    {
        characherUnit.Animator.SetTrigger("FrightParrot");
    }
}
