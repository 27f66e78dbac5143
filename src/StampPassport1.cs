using UnityEngine;
/// <summary>
/// State in which the officer stamps the passport.
/// </summary>
public class StampPassport1:State1
{
    public override void Execute()
    {}

	public override void Enter(Character1 character)
	{
		base.Enter(character);
		character.Animator.SetTrigger("StampPassport");
	}

    public override void Enter()
    {
        characherUnit.Animator.SetTrigger("StampPassport");
    }
}
