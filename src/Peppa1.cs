/*
 * Peppa character. Subscriptions depend on the scene: Menu and PassportControl add ClearParent
 * too, Game1Remade and XRay only PeppaChangeState. In Game1Remade she faces right and waits for a
 * shared static flag before switching to a talking controller.
 */
using System.Collections;
using FenveFen;

public class Peppa1 : Character1
{
  protected override void Start()
  {
    base.Start();
    if (SceneLoader.Instance.GetCurrentScene() == Scenes.Game1Remade)
    {
      FacingRight = true;
      StartCoroutine(LetTalk());
    }
  }

  protected override void SubscribeChangeState()
  {
    EventsManager1.Instance.StartListening("PeppaChangeState", ChangeStateBehaviour);
    isSubscribe = !isSubscribe;
  }

  protected override void SubscibeInMenu()
  {
    SubscribeChangeState();
    EventsManager1.Instance.StartListening("ClearParent", AnnulParent);
  }

  protected override void LogicSubscriptionListeners()
  {
    if ((SceneLoader.Instance.GetCurrentScene() == Scenes.Menu || SceneLoader.Instance.GetCurrentScene() == Scenes.PassportControl) && isSubscribe == false)
    {
      SubscibeInMenu();
    }

    if (SceneLoader.Instance.GetCurrentScene() == Scenes.Game1Remade && isSubscribe == false)
    {
      SubscribeChangeState();
    }
    if(SceneLoader.Instance.GetCurrentScene() == Scenes.XRay && isSubscribe == false)
    {
      SubscribeChangeState();
    }
  }

  /// <summary>
  /// Checks the flag once per frame; after it turns true, sets it back to false so one signal
  /// starts one talk, then replaces the controller with IdleTalkState.
  /// </summary>
  private IEnumerator LetTalk()
  {
    while (Assets.Game._Airport_New.Scripts.Telvivik.LuggageCompartmentMain.LetPeppaTalk == false)
    {
      yield return null;
    }

    Assets.Game._Airport_New.Scripts.Telvivik.LuggageCompartmentMain.LetPeppaTalk = false;
    statesController = new StateController1("IdleTalkState", this);
  }
}
