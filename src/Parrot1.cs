/*
 * Parrot character; in XRay it faces right, gets an IdleState controller and speed 4.5 after the
 * base Start, and subscribes once to ParrotChangeState.
 */
using FenveFen;

public class Parrot1 : Character1
{
  protected override void Start()
  {
    base.Start();
    if (SceneLoader.Instance.GetCurrentScene() == Scenes.XRay)
    {
      FacingRight = true;
      statesController = new StateController1("IdleState", this);
      Speed = 4.5f;
    }
  }

  protected override void SubscribeChangeState()
  {
    EventsManager1.Instance.StartListening("ParrotChangeState", ChangeStateBehaviour);
    isSubscribe = !isSubscribe;
  }

  protected override void SubscibeInMenu()
  {
    SubscribeChangeState();
    EventsManager1.Instance.StartListening("ClearParent", AnnulParent);
  }

  protected override void LogicSubscriptionListeners()
  {
    // Only the state-change listener is added here; the ClearParent listener is added only via
    // SubscibeInMenu.
    if (SceneLoader.Instance.GetCurrentScene() == Scenes.XRay && isSubscribe == false)
    {
      SubscribeChangeState();
    }
  }
}
