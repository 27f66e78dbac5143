/*
 * Hippo papa's walk strategy. In the menu it listens for PapaMoveBehFlag during the state; after
 * 1.1 s it calls ChangeFlag and idles papa, and on exit it gives the talk to the dog. In
 * PassportControl it idles papa at the destination unless he is near the table, and once he passes
 * x = 10 it fires LoadPointOfDest a single time.
 */
using FenveFen;
using UnityEngine;

public class HippoPapaWalkStrategy1 : AWalkOutStrategy1
{

  private bool isFirstMove, isNexSceneStartLoad;

  public HippoPapaWalkStrategy1(Animator animator) : base(animator)
  { }

  public override void OnStateEnter()
  {
    if(SceneLoader.Instance.GetCurrentScene() == Scenes.Menu)
    {
      EventsManager1.Instance.StartListening("PapaMoveBehFlag", ChangeFlag);
    }

    base.OnStateEnter();
  }

  public override void OnStateExit()
  {
    if(SceneLoader.Instance.GetCurrentScene() == Scenes.Menu)
    {
      EventsManager1.Instance.StopListening("PapaMoveBehFlag", ChangeFlag);
      EventsManager1.Instance.TriggerEvent("DogChangeState", "IdleTalkState");
    }

    base.OnStateExit();
  }

  protected override void UpdateMenuLogic()
  {
    // The timer is not reset, so once above 1.1 s these events repeat on each frame that menu
    // logic runs.
    values.timer += Time.deltaTime;

    if(values.timer > 1.1f)
    {
      ChangeFlag();
      EventsManager1.Instance.TriggerEvent("PapaMoveBehFlag");
      EventsManager1.Instance.TriggerEvent("PapaChangeState", "IdleState");
    }
  }

  protected override void UpdatePassportControlLogic()
  {
    if (character.transform.position.x >= values.DestanationX && isNearTable == false)
      EventsManager1.Instance.TriggerEvent("PapaChangeState", "IdleState");

    if (character.transform.position.x >= 10f && isNexSceneStartLoad == false)
    {
      isNexSceneStartLoad = !isNexSceneStartLoad;
      EventsManager1.Instance.TriggerEvent("LoadPointOfDest");
    }
  }
}
