/*
 * George character: in Menu or PassportControl it listens for GeorgeChangeState and ClearParent,
 * in Game1Remade only for GeorgeChangeState, each at most once while isSubscribe is false.
 */
using FenveFen;

public class George1 : Character1
{
  protected override void Start()
  {
    base.Start();
  }

  protected override void SubscribeChangeState() 
  {
    EventsManager1.Instance.StartListening("GeorgeChangeState", ChangeStateBehaviour);
    // Flips rather than sets the flag; from false it becomes true, which stops
    // LogicSubscriptionListeners from subscribing again.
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
  }
}
