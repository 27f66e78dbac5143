/*
 * Handles leaving a level in two ways. GoToMenu destroys the dog, removes the four characters from
 * the pool, resets the dog's static talk flags, fires "DestroyPlane" so a listening menu
 * controller disposes its plane, and switches to the menu scene. LoadNextLevel mutes sound and,
 * one second later, saves progress and switches to the map scene.
 */
using Assets.Game._Airport_New.Scripts._Telvivik;
using Assets.Game._Airport_New.Scripts.Telvivik;
using UnityEngine;

public class LoadingNextLevelControlller1 : MonoBehaviour
{
    /// <summary>
    /// The progress value this level records as completed.
    /// </summary>
    int _currentLvl = 1;

    [SerializeField]
    private GameObject cructhDog;

    void Awake()
    {
        EventsManager1.Instance.StartListening("LoadNextLevel", LoadNextLevel);
    }

    public void GoToMenu()
    {
        DestroyImmediate(cructhDog);
        cructhDog = null;

        System.GC.Collect();

        CharacterManager.RemoveFromPool("HippoMama");
        CharacterManager.RemoveFromPool("HippoPapa");
        CharacterManager.RemoveFromPool("George");
        CharacterManager.RemoveFromPool("Peppa");
        CharacterManager.IsAllFamilyWasMade = false;

        DogTalkIdleBehaviour.crutch = false;
        DogTalkIdleBehaviour.crutchIndex = 0;

        EventsManager1 eventsManager = EventsManager1.Instance;
        eventsManager.TriggerEvent("DestroyPlane");

        FenveFen.SceneLoader.Instance.SwitchToScene(FenveFen.Scenes.Menu);
        // Removing only this component still triggers OnDestroy, which disposes the shared
        // character container and unsubscribes.
        Destroy(this);
    }

    void LoadNextLevel()
    {
        AudioSource _audio = GetComponent<AudioSource>();
        ButtonMenu.SoudsAndMusicHandler1 s2Hendler = new ButtonMenu.SoudsAndMusicHandler1(_audio);
        s2Hendler.TurnSoundsOff();
        Invoke("LoadingProcess", 1f);
    }

    void LoadingProcess()
    {
        // A missing key reads as 0, so the first completion saves 1. A stored value is only ever
        // raised, never lowered.
        int _valueSaved = PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE);
        if (_valueSaved < _currentLvl)
        {
            PlayerPrefs.SetInt(Airport3Parameters.SCENES_GAMES_COMPLETE, _currentLvl);
        }

        // For example, if CurrentGamesAmount is 1 and the saved count is 1, every later completion
        // adds one to the after-complete counter.
        if (PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE) == MinigamesLoader.CurrentGamesAmount)
        {
            var localLvlProgress = PlayerPrefs.GetInt(Airport3Parameters.SCENES_AFTER_COMPLETE);
            localLvlProgress++;
            PlayerPrefs.SetInt(Airport3Parameters.SCENES_AFTER_COMPLETE, localLvlProgress);
        }

        FenveFen.SceneLoader.Instance.SwitchToScene(FenveFen.Scenes.Map);

        Destroy(this);
    }

    void OnDestroy()
    {
        PersContainer1.Instanse.Dispose();
        EventsManager1.Instance.StopListening("LoadNextLevel", LoadNextLevel);
    }
}
