/*
 * Peppa's walk strategy. In the menu it listens for PeppaMoveBehFlag, which George's strategy
 * fires. After 0.4 s it raises PapaMoveBehFlag and idles mama, and on exit it fires
 * NowDogCanProposeTicket. In PassportControl it removes or idles Peppa at the destination and
 * starts papa moving once she passes x = 6.
 */
using FenveFen;
using UnityEngine;

public class PeppaWalkStrategy1 : AWalkOutStrategy1
{
  private bool isHippoPapaMove;

  public PeppaWalkStrategy1(Animator animator) : base(animator)
  { }

  public override void OnStateEnter()
  {
    if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu)
    {
      EventsManager1.Instance.StartListening("PeppaMoveBehFlag", ChangeFlag);
    }
    base.OnStateEnter();
  }

  public override void OnStateExit()
  {
    if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu)
    {
      EventsManager1.Instance.StopListening("PeppaMoveBehFlag", ChangeFlag);
      EventsManager1.Instance.TriggerEvent("NowDogCanProposeTicket");
    }
    base.OnStateExit();
  }

  protected override void UpdateMenuLogic()
  {
    // The timer is not reset, so past 0.4 s these events repeat on each frame that menu logic
    // runs.
    values.timer += Time.deltaTime;

    if (values.timer > 0.4f)
    {
      ChangeFlag();
      EventsManager1.Instance.TriggerEvent("PapaMoveBehFlag");
      EventsManager1.Instance.TriggerEvent("MamaChangeState", "IdleState");
    }
  }

  protected override void UpdatePassportControlLogic()
  {
    // When near the table, DestroyPeppa and the idle trigger below both fire in the same frame.
    if (character.transform.position.x >= values.DestanationX && isNearTable)
    {
      EventsManager1.Instance.TriggerEvent("DestroyPeppa");
    }

    if (character.transform.position.x >= values.DestanationX)
      EventsManager1.Instance.TriggerEvent("PeppaChangeState", "IdleState");

    if (character.transform.position.x >= 6f && isHippoPapaMove == false)
    {
      isHippoPapaMove = !isHippoPapaMove;
      EventsManager1.Instance.TriggerEvent("PapaChangeState", "MoveState");
    }
  }
}
