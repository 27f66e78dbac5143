using UnityEngine;
/// <summary>
/// Класс состояния собаки при переходе на кпп кассира
/// </summary>
public class DogTicketMoveState:State1
{
    public override void Execute()
	{}

	public override void Enter(Character1 character)
	{
		base.Enter(character);
		character.Animator.SetTrigger("ShowTicket");	
	}
    public override void Enter()
    {
        characherUnit.Animator.SetTrigger("ShowTicket");
    }
}
