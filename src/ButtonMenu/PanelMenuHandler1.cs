/*
 * Handles the in-game panel buttons that return to the menu and toggle sound and music. Awake
 * builds the two settings objects, which set their cross-out images from the stored settings.
 * Start fetches the time-scale handler and wraps the AudioSource on the SoundManager1 object. Each
 * toggle updates its setting first and then pauses the voice, sound and manager sources.
 */
using ButtonMenu;
using DG.Tweening;
using TimeScaleHelper;
using UnityEngine;

namespace ButtonMenu
{
    public class PanelMenuHandler1 : MonoBehaviour
    {
        [SerializeField] private UnityEngine.UI.Image crossOutNote;
        [SerializeField] private UnityEngine.UI.Image crossOutSound;
        
        private SoundAndMuteLogic.ISoundsSettingsLogic1 soundsSettingsLogic;
        private SoundAndMuteLogic.ISoundsSettingsLogic1 musickSettingsLogic;

        private SoudsAndMusicHandler1 soudsAndMusicHandler;
        private TimeScaleHadnler1 timeScaleHadnler;

        private void Awake()
        {
            soundsSettingsLogic = new SoundAndMuteLogic.SoundsSettingsLogic1(crossOutSound);
            musickSettingsLogic = new SoundAndMuteLogic.MusicSettingsLogic1(crossOutNote);
        }

        /// <summary>
        /// Fetching the instance in Start rather than Awake lets a TimeScaleHadnler1 in the same
        /// scene run its Awake first.
        /// </summary>
        private void Start()
        {
            AudioSource source = SoundManager1.Instanse.gameObject.GetComponent<AudioSource>();
            timeScaleHadnler = TimeScaleHadnler1.GetInstanse();
            soudsAndMusicHandler = new SoudsAndMusicHandler1(source);
        }

        public void GoToMenuClick()
        {
            // A paused game is resumed first, because Time.timeScale stays at 0 across a scene
            // change.
            if (timeScaleHadnler.IsGameTimeStoped())
            {
                timeScaleHadnler.StartGameTime();
            }
            
            // This kills every DOTween tween before leaving, so none keeps acting on objects of
            // the scene being left.
            DOTween.Clear();
            SoundManager1.Instanse.SoundPlay("OtherButton");
            if (FenveFen.SceneLoader.Instance.GetCurrentScene() == FenveFen.Scenes.Game1Remade)
            {
                EventsManager1.Instance.TriggerEvent("ControllerOfSounds->StopCorutine"); 
            }
            // Inside the menu scene, LoadingNextLevelControlller1 on the SoundManager1 object
            // handles the return, and the scene switch below is skipped.
            if (FenveFen.SceneLoader.Instance.GetCurrentScene() == FenveFen.Scenes.Menu)
            {
                SoundManager1.Instanse.gameObject.GetComponent<LoadingNextLevelControlller1>().GoToMenu();
                return;
            }
            FenveFen.SceneLoader.Instance.SwitchToScene(FenveFen.Scenes.Menu, FenveFen.SceneLoader.TransitionMethod.Default, -1, 0);
        }
        
        public void ClickOnSoundButton()
        {
            soundsSettingsLogic.ClickOnSoundButton();
            soudsAndMusicHandler.TurnSoundsOff();
        }
        
        public void ClickOnMusicButton()
        {
            musickSettingsLogic.ClickOnSoundButton();
            soudsAndMusicHandler.TurnSoundsOff();
        }
    }
}
