/*
 * Singleton wrapper over the voice AudioSource taken from VoiceObjectCreator in Awake. The first
 * instance keeps Instance and clears it on destroy; later instances leave it unchanged. It reports
 * playing state, clip length and whether the clip is a "Hooray" or "Ahoy" line.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundInfo1 : MonoBehaviour
{
  public static SoundInfo1 Instance { get; private set; }
  private AudioSource sound;

  private string Hooray, Ahoy;

  List<string> list;

  private void Awake()
  {
    if (Instance == null)
      Instance = this;

    list = new List<string>();
    Hooray = "Hooray";
    Ahoy = "Ahoy";

    sound = VoiceObjectCreator.VoiseSource;
  }

  public bool isPlaying()
  {
    return sound.isPlaying;
  }

  public float GetLengthOfAudio()
  {
    return sound.clip.length;
  }

  public bool IsHooraySound()
  {
    // == binds tighter than ||, so this is true if the name contains either word; sound and its
    // clip must be set.
    return sound.clip.name.Contains(Hooray) || sound.clip.name.Contains(Ahoy) == true ? true : false;
  }

  private void OnDestroy()
  {
    if (Instance == this)
      Instance = null;
  }
}
