/// <summary>
/// Giraffe character with empty subscription hooks; Start does not call the base Start and only
/// sets up an IdleState controller. SubscribeChangeState flips isSubscribe when called.
/// </summary>
public class Giraffe1 : Character1
{
  protected override void LogicSubscriptionListeners()
  {
  }

  protected override void SubscibeInMenu()
  {
  }

  protected override void SubscribeChangeState()
  {
    EventsManager1.Instance.StartListening("GiraffeChangeState", ChangeStateBehaviour);
    isSubscribe = !isSubscribe;
  }

  protected override void Start()
  {
    statesController = new StateController1("IdleState", this);
  }
}
