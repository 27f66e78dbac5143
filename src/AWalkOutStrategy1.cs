/*
 * Shared walk-out flow: OnStateUpdate sends each frame to a subclass's menu or passport-control
 * logic, and OnStateExit counts exits, acting only on the second one.
 */
using FenveFen;
using UnityEngine;

public abstract class AWalkOutStrategy1 : AStrategy1, IBehaviour1, IStrategy1
{
  protected int counter;
  protected bool isTwoPlusChosen;
  protected bool isNearTable;

  /// <summary>
  /// The two-plus mode is read once here, so a later SetGameMode call does not affect an existing
  /// strategy.
  /// </summary>
  public AWalkOutStrategy1(Animator animator) : base(animator) => isTwoPlusChosen = ChosenCountryAndGameModeContainer1.IsTwoPlusChosen;

  public virtual void OnStateEnter()
  { }

  public virtual void OnStateExit()
  {
    // counter starts at 0, so this block runs on the second exit only; at that point the
    // character's name becomes the current passport name and the giraffe is told to talk.
    if(counter == 1)
    {
      isNearTable = !isNearTable;
      EventsManager1.Instance.TriggerEvent("SetCurrentCharacterName", character.name);
      ServiceContainer1.CurrentPassportName = character.name;
      if (isTwoPlusChosen)
      {
        EventsManager1.Instance.TriggerEvent("SetCurrentPassport", character.name);
        ServiceContainer1.CurrentPassportName = character.name;
      }
      SoundManager1.Instanse.Play("PresentYourPassport");
      EventsManager1.Instance.TriggerEvent("GiraffeChangeState", "IdleTalkState");
    }
    counter++;
  }

  public virtual void OnStateUpdate()
  {
    // Menu logic runs only while values.isTiming is true; passport-control logic runs every frame.
    if(SceneLoader.Instance.GetCurrentScene() == Scenes.Menu && values.isTiming == true)
    {
      UpdateMenuLogic();
    }
    else if(SceneLoader.Instance.GetCurrentScene() == Scenes.PassportControl)
    {
      UpdatePassportControlLogic();
    }
  }
  protected abstract void UpdateMenuLogic();
  protected abstract void UpdatePassportControlLogic();

  public void SetIsNearThetableToTrue()
  {
    isNearTable = true;
  }
  public void ChangeFlag()
  {
    values.TimingChange();
  }
}
