/*
 * Hippo papa character: in Menu or PassportControl it listens once for PapaChangeState and
 * ClearParent, guarded by isSubscribe, which SubscribeChangeState flips from false to true.
 */
using FenveFen;

public class HippoPapa1 : Character1
{
  protected override void Start()
  {
    base.Start();
  }

  protected override void SubscribeChangeState()
  {
    EventsManager1.Instance.StartListening("PapaChangeState", ChangeStateBehaviour);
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
  }
}
