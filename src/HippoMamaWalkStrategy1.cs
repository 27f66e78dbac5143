/*
 * Hippo mama's walk strategy; PeppaWalkOutBehaviour1 also uses it for Peppa in the menu. In the
 * menu it runs a two-second script that starts George, mama and papa in turn. In PassportControl
 * it removes or idles mama at the destination and starts George's run once she passes x = 6 with
 * no voice playing.
 */
using FenveFen;
using UnityEngine;

public class HippoMamaWalkStrategy1 : AWalkOutStrategy1
{
  private bool GeorgeMove, PeppaMove, fatherMove;
  private string moveState = "MoveState";

  public HippoMamaWalkStrategy1(Animator animator) : base(animator)
  { }

  public override void OnStateEnter()
  { }

  public override void OnStateUpdate()
  {
    // The menu path skips the base's isTiming check, so the script runs every frame of the state.
    if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu)
    {
      UpdateMenuLogic();
    }
    else base.OnStateUpdate();
  }

  public override void OnStateExit()
  {
    // Only PassportControl exits reach the base, so the exit counter advances only there.
    if (SceneLoader.Instance.GetCurrentScene() == Scenes.PassportControl)
      base.OnStateExit();
  }

  protected override void UpdateMenuLogic()
  {
    if (values.timer < 2.0f)
    {
      values.timer += Time.deltaTime;
      MenuStartMoveLogic();
    }
  }

  protected override void UpdatePassportControlLogic()
  {
    if (character.transform.position.x >= values.DestanationX && isNearTable)
      EventsManager1.Instance.TriggerEvent("DestroyHipMama");
    
    if (character.transform.position.x >= values.DestanationX && isNearTable == false)
      EventsManager1.Instance.TriggerEvent("MamaChangeState", "IdleState");

    if (character.transform.position.x >= 6f && GeorgeMove == false && SoundManager1.Instanse.VoicePlayer.isPlaying == false)
    {
      GeorgeMove = !GeorgeMove;
      EventsManager1.Instance.TriggerEvent("GeorgeChangeState", "JoyRunState");
    }
  }

  private void MenuStartMoveLogic()
  {
    // Timeline: George runs after 0.5 s, the MamaChangeState move after 0.8 s, papa after 1 s;
    // each flag keeps its event to a single firing, and the PeppaMove flag guards the mama
    // trigger.
    if (GeorgeMove == false && values.timer > 0.5f)
    {
      GeorgeMove = !GeorgeMove;
      EventsManager1.Instance.TriggerEvent("GeorgeChangeState", "JoyRunState");
    }
    
    if (PeppaMove == false && values.timer > 0.8f)
    {
      PeppaMove = !PeppaMove;
      EventsManager1.Instance.TriggerEvent("MamaChangeState", moveState);
    }

    if (fatherMove == false && values.timer > 1f)
    {
      fatherMove = !fatherMove;
      EventsManager1.Instance.TriggerEvent("PapaChangeState", moveState);
    }
  }
}
