/*
 * On the first exit in the menu, plays "GreatChoice" and gives the talk to the dog; counter then
 * reaches 1, so later exits only run the base logic.
 */
using FenveFen;
using UnityEngine;

public class PeppaTalkIdleStrategy1 : ATalkIdleStrategy1
{
  private int counter;
  private const int firstDialog = 0;

  public PeppaTalkIdleStrategy1(Animator animator) : base(animator)
  { }

  public override void OnStateExit()
  {
    if (counter == firstDialog && SceneLoader.Instance.GetCurrentScene() == Scenes.Menu)
    {
      counter++;
      SoundManager1.Instanse.Play("GreatChoice");
      EventsManager1.Instance.TriggerEvent("DogChangeState", "IdleTalkState");
    }
    base.OnStateExit();
  }
}
