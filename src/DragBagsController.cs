/*
 * Sets up and tears down the bag-dragging minigame scene. Awake ensures the sound and voice
 * sources exist, chooses a start strategy from the mode flag, removes the question panel in
 * TwoPlus mode and subscribes to scene events. Start sets music volume and calls StartLogic on the
 * strategy. In TwoPlus mode, one event starts a coroutine that calls Execute every frame until
 * another event stops it. The next-level handler stores progress in PlayerPrefs and opens the map;
 * OnDestroy disposes the strategy, unsubscribes and clears tweens.
 */
using Assets.Game._Airport_New.Scripts._Telvivik;
using Assets.Game._Airport_New.Scripts.Telvivik;
using FenveFen;
using System.Collections;
using UnityEngine;

/// <summary>
///     Game controller Class
/// </summary>
public class DragBagsController : MonoBehaviour
{
    #region Serialazable Fields
    [SerializeField] private GameObject[] bags;
    [SerializeField] private GameObject ContainerOnTrack;
    [SerializeField] private GameObject questionPanel;
    [SerializeField] private GameObject goToMenuPanel;
    #endregion

    #region Private Fields
    private BagColorAndSizeInstaller bagCounAndColorInstaller;
    private IGameTypeStrategy1 strategy;
    private bool isTwoPlusChosen;
    /// <summary>
    /// Level number written as completed. Stored progress is only ever raised to this value, never
    /// lowered.
    /// </summary>
    private int _currentLvl = 2;
    #endregion

    #region Unity Methods
    private void Awake()
    {
        if (SoundSourceCreator.SoundSource == null)
        {
            SoundSourceCreator.CreateSoundSource();
        }

        if (VoiceObjectCreator.VoiseSource == null)
        {
            VoiceObjectCreator.CreateVoiceSource();
        }

        EventsManager em = EventsManager.Instance;
        // Must be read before LogicOfInitInterface and LogicOfQuesPanel, since both branch on it.
        isTwoPlusChosen = ChosenCountryAndGameModeContainer1.IsTwoPlusChosen;
        LogicOfInitInterface();
        LogicOfQuesPanel();
        bagCounAndColorInstaller = GetComponent<BagColorAndSizeInstaller>();
        Subscribe();
    }

    private void Start()
    {
        Airport3Parameters.SetBackMusic(0.5f);
        LogicOfGoogle();
        strategy.StartLogic();
    }

    private void Update()
    {

    }

    private void Subscribe()
    {
        var em = EventsManager.Instance;
        em.StartListening("LoadNextLevel", LoadingNextLevel);
        em.StartListening("DragBagsController->LoadingMenuLevel", LoadingMenuLevel);
        em.StartListening("DragBagsController->StartCoroutineTwoPlus", StartCoroutineTwoPlus);
        em.StartListening("DragBagsController->StopCoroutineTwoPlus", StopCoroutineTwoPlus);
    }

    private void LogicOfGoogle()
    {
    }

    private void LogicOfInitInterface()
    {
        if(!isTwoPlusChosen)
        {
            strategy = new FivePlusStartLogic(bags, ContainerOnTrack);
        }
        else
        {
            strategy = new TwoPlusStartLogic(bags);
        }
    }

    private void StartCoroutineTwoPlus()
    {
        StartCoroutine(StartExecuteTips());
    }

    private void StopCoroutineTwoPlus()
    {
        // StopAllCoroutines ends every coroutine on this component, not only the tips loop.
        StopAllCoroutines();
    }

    private IEnumerator StartExecuteTips()
    {
        // Runs until StopCoroutineTwoPlus, a level load or destruction ends it.
        while (true)
        {
            strategy.Execute();
            yield return null;
        }
    }

    private void LogicOfQuesPanel()
    {
        if(isTwoPlusChosen)
        {
            // The panel is destroyed rather than hidden, which is why both load handlers
            // null-check it.
            Destroy(questionPanel);
        }
    }

    private void LoadingNextLevel()
    {
        AudioSource goGoogle = GetComponent<AudioSource>();
        ButtonMenu.SoudsAndMusicHandler1 soundsHandler = new ButtonMenu.SoudsAndMusicHandler1(goGoogle);
        soundsHandler.TurnSoundsOff();
        goToMenuPanel.SetActive(false);

        if (questionPanel != null)
        {
            questionPanel.SetActive(false);
        }

        StopAllCoroutines();

        // GetInt yields 0 when the key was never saved.
        var openedAirportScenes = PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE);

        // Example: saved 1 with _currentLvl 2 stores 2; a saved 3 stays 3.
        if (openedAirportScenes < _currentLvl)
        {
            PlayerPrefs.SetInt(Airport3Parameters.SCENES_GAMES_COMPLETE, _currentLvl);
        }

        // Once stored progress equals the total minigame count, each later completion adds one to
        // SCENES_AFTER_COMPLETE.
        if (PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE) == MinigamesLoader.CurrentGamesAmount)
        {
            var sceneForKiosc = PlayerPrefs.GetInt(Airport3Parameters.SCENES_AFTER_COMPLETE);
            sceneForKiosc++;
            PlayerPrefs.SetInt(Airport3Parameters.SCENES_AFTER_COMPLETE, sceneForKiosc);
        }
        
        SceneLoader.Instance.SwitchToScene(Scenes.Map);
    }

    private void LoadingMenuLevel()
    {
        goToMenuPanel.SetActive(false);

        if (questionPanel != null)
        {
            questionPanel.SetActive(false);
        }

        SoundManager.Instanse.VoicePlayer.Stop();
        SceneLoader.Instance.SwitchToScene(Scenes.Menu);
    }

    private void LogicOfTrackContainerBoxColAdd()
    {
        // Each call adds another collider. The Vector3 values convert to Vector2, so z is dropped:
        // size 13.5 by 2, shifted up 0.64.
        var boxCol = ContainerOnTrack.AddComponent<BoxCollider2D>();
        boxCol.size = new Vector3(13.5f, 2f);
        boxCol.offset = new Vector3(0, 0.64f);
    }
    #endregion

    private void OnDestroy()
    {
        // The strategy is disposed before the event unsubscriptions and the tween clear.
        strategy.Dispose();

        EventsManager em = EventsManager.Instance;
        em.StopListening("LoadNextLevel", LoadingNextLevel);
        em.StopListening("DragBagsController->LoadingMenuLevel", LoadingMenuLevel);
        em.StopListening("DragBagsController->StartCoroutineTwoPlus", StartCoroutineTwoPlus);
        em.StopListening("DragBagsController->StopCoroutineTwoPlus", StopCoroutineTwoPlus);

        // Clears all DOTween tweens globally, including those started by other components.
        DG.Tweening.DOTween.Clear();
    }
}
