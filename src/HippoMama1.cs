/*
 * Hippo mama character: in Menu or PassportControl it listens once for MamaChangeState and
 * ClearParent, guarded by isSubscribe, which SubscribeChangeState flips from false to true.
 */
using FenveFen;

public class HippoMama1 : Character1
{
  protected override void Start()
  {
    base.Start();
  }

  protected override void SubscibeInMenu()
  {
    SubscribeChangeState();
    EventsManager1.Instance.StartListening("ClearParent", AnnulParent);
  }

  protected override void SubscribeChangeState()
  {
    EventsManager1.Instance.StartListening("MamaChangeState", ChangeStateBehaviour);
    isSubscribe = !isSubscribe;
  }

  protected override void LogicSubscriptionListeners()
  {
    if ((SceneLoader.Instance.GetCurrentScene() == Scenes.Menu || SceneLoader.Instance.GetCurrentScene() == Scenes.PassportControl) && isSubscribe == false)
    {
      SubscibeInMenu();
    }
  }
}
