/*
 * Talk-idle strategy that ends a character's talking animation once its voice line finishes, and
 * on exit in Game1Remade follows a "Not right" line with a return to talking and a triggered
 * event.
 */
using FenveFen;
using UnityEngine;

public class ATalkIdleStrategy1 : AStrategy1, IStrategy1
{
  public ATalkIdleStrategy1(Animator animator) : base(animator)
  { }

  public virtual void OnStateEnter()
  {
    if (SceneLoader.Instance.GetCurrentScene() == Scenes.Game1Remade)
       animator.SetBool("ToIdle", false);
  }

  /// <summary>
  /// Menu, Game1Remade and XRay share one rule: IsTalking is cleared only when no voice is playing
  /// and game time is not stopped, so a paused game keeps the talk animation.
  /// </summary>
  public virtual void OnStateUpdate()
  {
    if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu && 
        !SoundManager1.Instanse.IsPlaying() && !timeScaleHadnler.IsGameTimeStoped())
          animator.SetBool("IsTalking", false);

    if (SceneLoader.Instance.GetCurrentScene() == Scenes.Game1Remade || SceneLoader.Instance.GetCurrentScene() == Scenes.XRay)
      if (!SoundManager1.Instanse.IsPlaying() && !timeScaleHadnler.IsGameTimeStoped())
          animator.SetBool("IsTalking", false);
  }

  public virtual void OnStateExit()
  {
    // Reads the current voice clip's name, so VoicePlayer must hold a clip when this state exits
    // in Game1Remade.
    if (SceneLoader.Instance.GetCurrentScene() == Scenes.Game1Remade && IsNotRightSound())
    {
      Invoker.Instance.InVoke("PeppaChangeState", "IdleTalkState", 0.1f);
      EventsManager1.Instance.TriggerEvent("ControllerOfSounds->AdvertOfBagsForStupid");
    }
    
    if (SceneLoader.Instance.GetCurrentScene() == Scenes.XRay)
    {
    }
  }

  private bool IsHooraySound()
  {
    AudioSource a = SoundManager1.Instanse.VoicePlayer;
    // == binds tighter than ||, so this is true when the clip name contains either "Hooray" or
    // "Ahoy".
    return a.clip.name.Contains("Hooray") || a.clip.name.Contains("Ahoy") == true ? true : false;
  }

  private bool IsNotRightSound()
  {
    AudioSource a = SoundManager1.Instanse.VoicePlayer;
    return a.clip.name.Contains("Not right")  == true ? true : false;
  }

  private bool IsSuccessSound()
  {
    AudioSource a = SoundManager1.Instanse.VoicePlayer;
    return a.clip.name.Contains("Excellent") || a.clip.name.Contains("Well done") == true ? true : false;
  }
}
