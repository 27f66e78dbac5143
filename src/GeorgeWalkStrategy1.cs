/*
 * George's walk strategy. In Menu it listens for GeorgeMoveBehFlag while the state is active and,
 * after 0.3 s, hands the walk on to Peppa. In PassportControl it idles or removes George at the
 * destination and starts Peppa's run once George passes x = 6.
 */
using System;
using FenveFen;
using UnityEngine;

public class GeorgeWalkStrategy1 : AWalkOutStrategy1, IDisposable
{
  private bool PeppaMove;

  public GeorgeWalkStrategy1(Animator animator) : base(animator)
  => EventsManager1.Instance.StartListening("GeorgeWalkStrategy->SetIsNearTheTableToTrue", SetIsNearTheTableToTrue);

  public override void OnStateEnter()
  {
    if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu)
    {
      EventsManager1.Instance.StartListening("GeorgeMoveBehFlag", ChangeFlag);
    }
    base.OnStateEnter();
  }

  public override void OnStateUpdate() => base.OnStateUpdate();

  public override void OnStateExit()
  {
    if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu)
    {
      EventsManager1.Instance.StopListening("GeorgeMoveBehFlag", ChangeFlag);
    }
    base.OnStateExit();
  }

  protected override void UpdateMenuLogic()
  {
    // The timer is never reset here, so once past 0.3 s these events fire on every frame while
    // menu logic runs.
    values.timer += Time.deltaTime;

    if (values.timer > 0.3f)
    {
      ChangeFlag();
      EventsManager1.Instance.TriggerEvent("PeppaMoveBehFlag");
      EventsManager1.Instance.TriggerEvent("GeorgeChangeState", "IdleState");
    }
  }

  /// <summary>
  /// Counts the timer up to 1.1 s and switches George to Joy on the frame it crosses; after that it
  /// does nothing.
  /// </summary>
  private void UpdatePointOfDestinationLogic(Animator animator)
  {
    if (values.timer < 1.1f)
    {
      values.timer += Time.deltaTime;
      if (values.timer > 1.1f)
      {
        animator.gameObject.GetComponent<George1>().ChangeStateBehaviour("Joy");
      }
    }
  }

  protected override void UpdatePassportControlLogic()
  {
    if (character.transform.position.x >= values.DestanationX)
      EventsManager1.Instance.TriggerEvent("GeorgeChangeState", "IdleState");

    // At the destination both idle and, if near the table, DestroyGeorge fire in the same frame.
    if (character.transform.position.x >= values.DestanationX && isNearTable)
      EventsManager1.Instance.TriggerEvent("DestroyGeorge");

    // PeppaMove makes the JoyRunState trigger fire once per strategy instance.
    if (character.transform.position.x >= 6f && PeppaMove == false)
    {
      PeppaMove = !PeppaMove;
      EventsManager1.Instance.TriggerEvent("PeppaChangeState", "JoyRunState");
    }
  }

  private void SetIsNearTheTableToTrue() => isNearTable = true;

  public void Dispose() => EventsManager1.Instance.StopListening("GeorgeWalkStrategy->SetIsNearTheTableToTrue", SetIsNearTheTableToTrue);
}
