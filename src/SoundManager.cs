/*
 * Sound front end for each scene. On Awake it picks the sound container that matches the current
 * scene and applies the stored sound and music settings, then forwards playback, length and
 * language calls to that container. The first instance becomes the static Instanse until it is
 * destroyed. Sound is muted by setting the volume of the container's two sources, while music is
 * switched by enabling this object's own AudioSource. The global alias lets other files name the
 * type SoundManager1.
 */
global using SoundManager1 = SoundManager;
using FenveFen;
using System.Collections.Generic;
using UnityEngine;
using static Languages;



public class SoundManager : MonoBehaviour
{
    public static SoundManager Instanse { get; private set; }
    public bool IsCanPlaySound { get; private set; }
    public bool IsCanMusicPlay { get; private set; }

    /// <summary>
    /// Assigned to AudioSource.volume, which is a float, so 1 means full volume and 0 means
    /// silence.
    /// </summary>
    private const int hasSound = 1;
    private const int hasNoSound = 0;
    private ISoundInterface1 soundsAndMusicContainer;
    private Scenes currentScene;
    private AudioSource musicSource;
    private PlayerSettings playerSettings;

    public Dictionary<string, AudioClip> Sounds
    {
        get
        {
            return soundsAndMusicContainer.GetSounds();
        }
    }

    public SystemLanguage CurrentLanguage
    {
        get
        {
            return soundsAndMusicContainer.GetCurrentLanguage();
        }
    }

    public AudioSource VoicePlayer
    {
        get
        {
            return soundsAndMusicContainer.Player;
        }
    }

    public AudioSource SoundPlayer
    {
        get
        {
            return soundsAndMusicContainer.SoundPlayer;
        }
    }

    void Awake()
    {
        // Only the first SoundManager becomes the instance; a later one still initializes itself
        // but leaves Instanse pointing at the first.
        if (Instanse == null)
        {
            Instanse = this;
        }
        // Overwritten moments later by the stored setting in LogicOfMusicAndSoundsSettingSet.
        IsCanPlaySound = true;
        musicSource = gameObject.GetComponent<AudioSource>();
        playerSettings = PlayerSettings.Instance;
        currentScene = SceneLoader.Instance.GetCurrentScene();
        // The container must exist before the settings step, because SoundSwithc sets volumes on
        // its sources.
        LogicOfInitContainer();
        LogicOfMusicAndSoundsSettingSet();
    }

    public float Play(string name)
    {
        float length = soundsAndMusicContainer.Play(name);
        return length;
    }

    public void Play(string name, Vector3 place)
    {
        soundsAndMusicContainer.Play(name, place);
    }

    public void Play(string name, Vector3 place, float volume)
    {
        soundsAndMusicContainer.Play(name, place, volume);
    }

    public float GetLenthOfAudioFile(string name)
    {
        return soundsAndMusicContainer.GetLenthOfAudioFile(name);
    }

    public bool IsPlaying()
    {
        // Checks only the voice source; effects are reported by IsSoundPlaying.
        if (soundsAndMusicContainer.IsPlaying())
        {
            return true;
        }
        return false;
    }

    public bool IsSoundPlaying()
    {
        if (soundsAndMusicContainer.IsSoundPlaying())
        {
            return true;
        }

        return false;
    }

    public void SoundSwithc(bool trigger)
    {
        IsCanPlaySound = trigger;
        // Muting keeps clips playing at zero volume, so lengths and IsPlaying still behave as
        // usual. Clips played at a point are unaffected.
        if (trigger)
        {
            soundsAndMusicContainer.SoundPlayer.volume = hasSound;
            soundsAndMusicContainer.Player.volume = hasSound;
        }
        else
        {
            soundsAndMusicContainer.SoundPlayer.volume = hasNoSound;
            soundsAndMusicContainer.Player.volume = hasNoSound;
        }
    }

    public void MusicSwithc(bool trigger)
    {
        IsCanMusicPlay = trigger;
        AudioController.MusicSwitched();
        if (musicSource != null)
        {
            if (trigger)
            {
                // Disabling the component stops its playback.
                musicSource.enabled = true;
            }
            else
            {
                musicSource.enabled = false;
            }
        }
        else
        {
            Debug.Log("Null");
        }
    }

    public float SoundPlay(string name)
    {
        // When sound is off, no clip plays and 0 is returned, so a caller waiting on the length
        // does not wait.
        if (IsCanPlaySound)
        {
            float length = soundsAndMusicContainer.SoundPlay(name);
            return length;
        }
        return 0f;
    }

    private void LogicOfInitContainer()
    {
        // A scene not listed here leaves the container null, and the forwarding members would then
        // throw NullReferenceException.
        if (currentScene == Scenes.Menu)
        {
            soundsAndMusicContainer = new MenuSoundAndMusicContainer();
        }
        if (currentScene == Scenes.Game1Remade)
        {
            soundsAndMusicContainer = new GameOneSoundAndMusicContainer();
        }
        if (currentScene == Scenes.XRay)
        {
            soundsAndMusicContainer = new XRaySoundAndMusicContainer();
        }
        if (currentScene == Scenes.PassportControl)
        {
            soundsAndMusicContainer = new PassportControlSoundAndMusicContainer();
        }
        if (currentScene == Scenes.PointOfDestination)
        {
            soundsAndMusicContainer = new PointOfDestanationSoundAndMusicContainer();
        }
        if (currentScene == Scenes.FlyAway)
        {
            soundsAndMusicContainer = new FlyAwaySoundAndMusicContainer();
        }
        if (currentScene == Scenes.PlaneLanding)
        {
            soundsAndMusicContainer = new PlaneLandingSoundAndMusicContainer();
        }
        if (currentScene == Scenes.DestanationFlyMap)
        {
            soundsAndMusicContainer = new DestanationFlyMapSoundAndMusicContainer();
        }
        if (currentScene == Scenes.MiniGameWithBags)
        {
            soundsAndMusicContainer = new MiniGameWithBagsSoundAndMusicContainer();
        }
    }

    public void ChangeLanguage(Language language)
    {
        soundsAndMusicContainer.ChangeLanguage(language);
    }

    private void LogicOfMusicAndSoundsSettingSet()
    {
        var sound = playerSettings.IsSoundPlay();
        var music = playerSettings.IsMusicPlay();

        // Both branches pass the stored value through, so the switches match PlayerSettings at
        // startup.
        if (sound)
        {
            SoundSwithc(sound);
        }
        else
        {
            SoundSwithc(sound);
        }

        if (music)
        {
            MusicSwithc(music);
        }
        else
        {
            MusicSwithc(music);
        }
    }

    public void OnDestroy()
    {
        // Clears the static reference only if this object owns it, so destroying a duplicate
        // leaves the live instance reachable.
        if (Instanse == this)
        {
            Instanse = null;
        }
    }

    public void StopPhrase()
    {
        // Stops only the voice source; effects on SoundPlayer keep playing.
        VoicePlayer.Stop();
    }


}
