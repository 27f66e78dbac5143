/*
 * Dog character that listens for DogChangeState only in Menu or XRay; it sets no isSubscribe flag,
 * and its check does not consult one.
 */
using FenveFen;

public class Dog1 : Character1
{
  protected override void LogicSubscriptionListeners()
  {
    if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu ||
        SceneLoader.Instance.GetCurrentScene() == Scenes.XRay )
    {
      SubscibeInMenu();
    }
  }

  protected override void Start()
  {
    base.Start();
  }

  protected override void SubscibeInMenu()
  {
    SubscribeChangeState();
  }

  protected override void SubscribeChangeState()
  {
    EventsManager1.Instance.StartListening("DogChangeState", ChangeStateBehaviour);
  }
}
