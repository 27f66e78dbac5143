using UnityEngine;
/// <summary>
/// Класс состояния бега коровы к пограничнику
/// </summary>
public class JoyRunState:State1
{
	public override void Execute()
	{
		characherUnit.Move ();
	}

	public override void Enter(Character1 character)
	{
		base.Enter(character);
		character.Animator.SetFloat ("JoySpeed", 1);
	}
    public override void Enter()
    {
        characherUnit.Animator.SetFloat("JoySpeed", 1);
    }
}
