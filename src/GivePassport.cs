using UnityEngine;
/// <summary>
/// Класс состояния в котором персонаж показывает паспорт (когда проверка пошла не по плану)
/// </summary>
public class GivePassport:State1
{
    public override void Execute()
    {}

	public override void Enter(Character1 character)
	{
		base.Enter(character);
		character.Animator.SetTrigger("GivePassport");	
	}

    public override void Enter()
    {
        characherUnit.Animator.SetTrigger("GivePassport");
    }
}
