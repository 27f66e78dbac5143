/*
 * Drives the spoken prompts that open each bag-collecting round. Events raised through
 * EventsManager call AdvertOfBags or AdvertOfBagsForStupid, which play "PutOn", lock the tap
 * button and start a coroutine. Each frame, once the previous clip has finished and game time is
 * running, the coroutine plays the next of three lines: bag count, colour, then "BagsOnTheTrack".
 * It ends early when the current clip's name contains "Not right" or when the player starts
 * dragging, and then re-enables the tap button. The static counter limits how many rounds are
 * announced and is reset when the component is destroyed.
 */
using System.Collections;
using UnityEngine;
using static TimeScaleHelper.TimeScaleHadnler1;

public class ControllerOfSounds : MonoBehaviour
{
    #region Constants
    private const int firstGame = 0;
    private const int secondGame = 1;
    private const int thridGame = 2;
    private const int maxCountOfGames = 3;
    private const int minBagToCollect = 2;
    private const int maxBagToCollect = 4;
    #endregion

    #region Private Fields
    /// <summary>
    /// Shared by every instance. AdvertOfBags increments it and refuses once it reaches
    /// maxCountOfGames, while AdvertOfBagsForStupid only reads it and allows one value more;
    /// OnDestroy sets it back to 0.
    /// </summary>
    public static int counter;
    private SoundManager soundManager;
    private PlayerSettings settings;
    private AudioSource source;
    private BagColorAndSizeInstaller bagCounAndColorInstaller;
    private TimeScaleHelper.TimeScaleHadnler1 timeScaleHadnler;
    private int numberOfBagsToCollect;
    /// <summary>
    /// Stage of the intro: 0 means bag count, 1 colour, 2 track line and 3 done. It is reset to 0
    /// whenever a new announcement starts.
    /// </summary>
    private int count = 0;
    private bool isPlayerStartToDrag = false;
    private bool isCarutinePlaying = false;
    /// <summary>
    /// Set when AdvertOfBags had to pause the voice because game time was stopped, so the coroutine
    /// unpauses it once time resumes.
    /// </summary>
    private bool isStoped = false;
    #endregion

    #region Unity Methods
    private void Awake()
    {
        // Subscription happens in Awake, but soundManager, settings and the installer are only
        // assigned in Start.
        Subscribe();
        // The coroutine reads this source's current clip name on every pass.
        source = SoundManager.Instanse.VoicePlayer;
    }

    private void Start()
    {
        bagCounAndColorInstaller = GetComponent<BagColorAndSizeInstaller>();
        timeScaleHadnler = TimeScaleHelper.TimeScaleHadnler1.GetInstanse();
        soundManager = SoundManager.Instanse;
        settings = PlayerSettings.Instance;
    }

    private void Subscribe()
    {
        var em = EventsManager.Instance;
        em.StartListening("Speak", PlayVoice);
        em.StartListening("ControllerOfSounds->AdvertOfBags", AdvertOfBags);
        em.StartListening("ControllerOfSounds->AdvertOfBagsForStupid", AdvertOfBagsForStupid);
        em.StartListening("ControllerOfSounds->ChangeIsPlayerStartToDrag", ChangeIsPlayerStartToDrag);
        em.StartListening("ControllerOfSounds->NumberOfBagsToCollect", NumberOfBagsToCollect);
        em.StartListening("ControllerOfSounds->StopCorutine", StopCorutine);
    }
    #endregion

    #region Voice logic
    private IEnumerator FirstTalkingCarutine()
    {
        isPlayerStartToDrag = false;
        isCarutinePlaying = true;

        // The loop ends once LogicOfSpeachBeforeQuest has moved count to 3, or at the break below.
        while (count < 3)
        {
            if (timeScaleHadnler.IsGameTimeStoped())
            {
                // Holds the coroutine while game time is stopped, so the prompts do not advance
                // during a pause.
                yield return new WaitWhile(timeScaleHadnler.IsGameTimeStoped);
            }

            if(isStoped)
            {
                isStoped = false;
                soundManager.VoicePlayer.UnPause();
            }

            // A clip named with "Not right" or a started drag ends the intro at once and hands
            // control to the player.
            if (source.clip.name.Contains("Not right") || isPlayerStartToDrag)
            {
                CanTapButton();
                break;
            }

            LogicOfSpeachBeforeQuest();

            yield return null;
        }

        // Both the normal exit and the break reach this point, so the drag flag is cleared for the
        // next round either way.
        isPlayerStartToDrag = false;
        isCarutinePlaying = false;
    }

    private void PlayVoice(string name)
    {
        soundManager.Play(name);
    }

    private void CanTapButton()
    {
        EventsManager.Instance.TriggerEvent("TapButton->ChangeIsCanTapToTrue");
    }

    /// <summary>
    /// Rounds are announced only while counter is 0, 1 or 2. Stopping all coroutines first keeps
    /// two intro sequences from running at once. If time is stopped, "PutOn" is paused immediately
    /// after it starts, and isStoped lets the coroutine resume it later.
    /// </summary>
    public void AdvertOfBags()
    {
        if (counter < maxCountOfGames)
        {
            count = 0;

            StopAllCoroutines();
            soundManager.Play("PutOn");

            if (timeScaleHadnler.IsGameTimeStoped())
            {
                isStoped = true;
                soundManager.VoicePlayer.Pause();
            }

            counter++;
            EventsManager.Instance.TriggerEvent("TapButton->ChangeIsCanTapToFalse");
            StartCoroutine(FirstTalkingCarutine());
        }
    }

    /// <summary>
    /// Allows counter up to 3, one more round than AdvertOfBags. It does not increment counter and
    /// does not pause when time is stopped.
    /// </summary>
    private void AdvertOfBagsForStupid()
    {
        if (counter < maxCountOfGames + 1)
        {
            count = 0;

            StopAllCoroutines();
            soundManager.Play("PutOn");
            EventsManager.Instance.TriggerEvent("TapButton->ChangeIsCanTapToFalse");
            StartCoroutine(FirstTalkingCarutine());
        }
    }

    private void ChangeIsPlayerStartToDrag()
    {
        AudioController.PlaySound("Bagaj na eskalator", AudioController.StreamGroup.FX, 1f, false, 1f);
        // Toggles rather than sets the flag, so a second event flips it back.
        isPlayerStartToDrag = !isPlayerStartToDrag;
    }

    private void StopCorutine()
    {
        StopAllCoroutines();
    }
    #endregion

    #region Speach Logic With Quest to start game
    private void NumberOfBagsToCollect(int number)
    {
        numberOfBagsToCollect = number;
    }

    /// <summary>
    /// Method to Get Key for play needed voice.
    /// </summary>
    private string GetKeyToPlayVoice(int number)
    {
        // Stays null for counts outside 2 to 4; for example, 5 reaches the default case and null
        // is returned.
        string currentKey = null;

        switch (number)
        {
            case minBagToCollect:
                currentKey = LogicOfTwoBagsKeyReturn();
                break;

            case minBagToCollect + 1:
                currentKey = "3";
                break;

            case maxBagToCollect:
                currentKey = "4";
                break;

            default:
                break;
        }

        return currentKey;
    }

    private string LogicOfTwoBagsKeyReturn()
    {
        string key;
        // Russian uses a different two-bag voice key; all other languages use "2".
        Languages.Language currentLanguage = settings.GetLanguage();

        if (currentLanguage == Languages.Language.Russian)
        {
            key = "TwoAnotherVar";
        }
        else
        {
            key = "2";
        }

        return key;
    }

    /// <summary>
    /// Logic of counting recurses when start game.
    /// </summary>
    private void LogicOfSpeachBeforeQuest()
    {
        // Each stage waits until no sound is playing and game time runs. Stage 0 uses the
        // installer's NumberOfBagsToCollect, not the numberOfBagsToCollect field that is set by
        // event.
        if (count == 0 && !soundManager.IsPlaying() && !timeScaleHadnler.IsGameTimeStoped())
        {
            count++;
            soundManager.Play(GetKeyToPlayVoice(bagCounAndColorInstaller.NumberOfBagsToCollect));
        }

        if (count == 1 && !soundManager.IsPlaying() && !timeScaleHadnler.IsGameTimeStoped())
        {
            count++;

            // Different maps to the "Any" clip; any other colour uses its enum name as the clip
            // key.
            if (GameOneServiceContainer.CurrentCollorInGame == AirportEnums.ColorEnums.Different)
            {
                soundManager.Play("Any");
            }
            else
            {
                soundManager.Play(GameOneServiceContainer.CurrentCollorInGame.ToString());
            }
        }

        if (count == 2 && !soundManager.IsPlaying() && !timeScaleHadnler.IsGameTimeStoped())
        {
            count++;
            // The float returned by Play becomes the Invoke delay in seconds before the tap button
            // is unlocked.
            Invoke("CanTapButton", soundManager.Play("BagsOnTheTrack"));
        }
    }
    #endregion

    private void OnDestroy()
    {
        var em = EventsManager.Instance;
        em.StopListening("Speak", PlayVoice);
        em.StopListening("ControllerOfSounds->AdvertOfBags", AdvertOfBags);
        em.StopListening("ControllerOfSounds->AdvertOfBagsForStupid", AdvertOfBagsForStupid);
        em.StopListening("ControllerOfSounds->ChangeIsPlayerStartToDrag", ChangeIsPlayerStartToDrag);
        em.StopListening("ControllerOfSounds->NumberOfBagsToCollect", NumberOfBagsToCollect);
        em.StopListening("ControllerOfSounds->StopCorutine", StopCorutine);

        // Resetting the static counter lets the next instance start from zero announced rounds.
        counter = 0;
    }

    /// <summary>
    /// Stopping coroutines first keeps a running intro sequence from playing over this phrase.
    /// </summary>
    public void TellStartPhrase(string sound)
    {
        StopAllCoroutines();
        soundManager.Play(sound);
    }

    public void StopPhrase()
    {
        soundManager.VoicePlayer.Stop();
    }
}
