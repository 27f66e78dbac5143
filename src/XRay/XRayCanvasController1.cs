/*
 * Controls the canvas around the item-sorting game. It shows or hides that game, resetting the
 * machine lamps and Peppa's gaze when hiding it, and slides the four slot panels in after a delay.
 * It also sends the track on for the next bag when the player returns, and saves level progress
 * before loading the map. It reads XRayMachineController and XRayLevelGameController1 with
 * GetComponent, so both must sit on the same GameObject, and the panel targets come from
 * SlotPanelsVectorsPositionContainer1 built in Awake.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using Assets.Game._Airport_New.Scripts.Telvivik;
using Assets.Game._Airport_New.Scripts._Telvivik;

namespace XRay
{

    public class XRayCanvasController1 : ServiceLocator.AServices1
    {
        [SerializeField]
        private GameObject gameWithItems;

        [SerializeField]
        private RectTransform forbiddenItems;
        [SerializeField]
        private RectTransform rightCommonSlots;
        [SerializeField]
        private RectTransform upperCommonSlots;
        [SerializeField]
        private RectTransform lowerCommonSlots;

        private SlotPanelsVectorsPositionContainer1 vectorsPositionsOfPanel;

        /// <summary>
        /// Progress value saved by LoadNextLevel. The stored completed count is only raised to it,
        /// never lowered.
        /// </summary>
        private int _currentLvl = 3;

        public XRayCanvasController1()
        {
        }

        protected override void InitAwake()
        {
            vectorsPositionsOfPanel = new SlotPanelsVectorsPositionContainer1();
        }

        protected override void InitStart()
        {
            SetGameWithItemsState(false);
            // Runs after the hide above, which aimed Peppa at Dog, so at start she ends up facing
            // the camera.
            GetComponent<XRayLevelGameController1>().Peppa.SetTarget(Camera.main.transform);
        }

        protected override void RegisterService()
        {
            ServiceLocator.Services1.Instanсe.Add<XRayCanvasController1>(this);
        }

        protected override void DeregisterService()
        {
            ServiceLocator.Services1.Instanсe.Remove<XRayCanvasController1>();
        }

        /// <summary>
        /// Set game with items state 
        /// </summary>
        /// <param name="state">true - show, false - hide</param>
        public void SetGameWithItemsState(bool state)
        {
            gameWithItems.SetActive(state);
            if (!state)
            {
                // Hiding the game resets the lamps to green and turns Peppa back toward Dog.
                XRayMachineController XrayController = GetComponent<XRayMachineController>();
                XrayController.Greenlamp.SetActive(true);
                XrayController.Redlamp.SetActive(false);
                XRayLevelGameController1 xrayLevelController = GetComponent<XRayLevelGameController1>();
                xrayLevelController.Peppa.SetTarget(xrayLevelController.Dog);
            }
            else
            {
                AudioController.PlaySound("Ramka i karta", AudioController.StreamGroup.FX, 1f, false, 1f);
            }
        }

        /// <summary>
        /// Shows the end of level fade. Called by event "LevelEnd"
        /// </summary>
        public void LoadNextLevel()
        {
            AudioSource audioSourceOfGameCamera = SoundManager1.Instanse.gameObject.GetComponent<AudioSource>();
            ButtonMenu.SoudsAndMusicHandler1 soundAndMusicHandler = new ButtonMenu.SoudsAndMusicHandler1(audioSourceOfGameCamera);
            soundAndMusicHandler.TurnSoundsOff();
            // GetInt returns 0 for a missing key. Example: a stored 1 becomes 3, while a stored 5
            // stays 5.
            int savedCurrentLevel = PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE);
            if (savedCurrentLevel < _currentLvl)
            {
                PlayerPrefs.SetInt(Airport3Parameters.SCENES_GAMES_COMPLETE, _currentLvl);
            }
            // Runs on every call while the stored count equals the game total, so each such
            // completion increments the map counter once more.
            if (PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE) == MinigamesLoader.CurrentGamesAmount)
            {
                int completedlevelsMap = PlayerPrefs.GetInt(Airport3Parameters.SCENES_AFTER_COMPLETE);
                completedlevelsMap++;
                PlayerPrefs.SetInt(Airport3Parameters.SCENES_AFTER_COMPLETE, completedlevelsMap);
            }
            FenveFen.SceneLoader.Instance.SwitchToScene(FenveFen.Scenes.Map);
        }

        public void MakePanelAnimation(float time)
        {
            // Invoke finds LogicOfAnimation by its name string, so renaming that method breaks
            // this call without a compile error. The animation starts 0.1 s after the given time.
            Invoke("LogicOfAnimation", time + 0.1f);
        }

        private IEnumerator InvokeMiniGame()
        {
            float timer = 0;
            // Counts frame time until it passes one second, so the game appears while the panels
            // are still in their 2.5 s slide.
            while (timer <= 1)
            {
                timer += Time.deltaTime;
                yield return null;
            }
            SetGameWithItemsState(true);
        }

        private void LogicOfAnimation()
        {
            StartCoroutine(InvokeMiniGame());
            // All four panels tween together toward the aspect-dependent targets over 2.5 s with
            // an overshooting ease.
            forbiddenItems.DOAnchorPos(vectorsPositionsOfPanel.forbiddenItemsPosition, 2.5f).SetEase(Ease.InOutBack);
            rightCommonSlots.DOAnchorPos(vectorsPositionsOfPanel.rightCommonSlotsPosition, 2.5f).SetEase(Ease.InOutBack);
            upperCommonSlots.DOAnchorPos(vectorsPositionsOfPanel.upperCommonSlotsPosition, 2.5f).SetEase(Ease.InOutBack);
            lowerCommonSlots.DOAnchorPos(vectorsPositionsOfPanel.lowerCommonSlotsPosition, 2.5f).SetEase(Ease.InOutBack);
        }

        protected override void AssertVariables()
        {
        }

        /// <summary>
        /// Turn on game with bags by button event
        /// </summary>
        public void TurnOnToGameWithBags()
        {
            SetGameWithItemsState(false);
            CounterOfBagsOnScaner counterOfBagsOnTrack = ServiceLocator.Services1.Instanсe.Get<XRayMachineController>().Counter;
            // When the counter reports the maximum, the track stays where it is and no further bag
            // is spawned.
            if (!counterOfBagsOnTrack.IsMaxBagWasOnTrack())
            {
                ServiceLocator.Services1.Instanсe.Get<TrackController1>().MoveOfTrack(AirportEnums.Distance.TrackMovePointsEnums.TrackMovePointsEnums1.GoToOutOfGameCameraAndSpawnBag);
            }
        }
    }

}
