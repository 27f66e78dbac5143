/*
 * Drives the TV safety clip scene. The stewardess speaks six recorded lines in order with matching
 * icons highlighted, and then the scene switches to the security measures scene. Awake creates
 * helpers, loads sounds and hands the sound manager and icons controller to the dialog controller.
 * Start queues a one-second wait and the first phrase in a chain of functions, then runs the chain
 * in a coroutine. Each phrase runs in its own coroutine, which advances the shared state counter
 * when its audio ends; a click advances it early.
 */
using AirportNew.AirportEnums;
using States = AirportNew.AirportEnums.States;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using AirportNew.PassangersSeatingsMiniGame.Character;
using AirportNew.ParametersBetweenScenesManager;
using AirportNew.SoundManager;
using AirportNew.TypeOfDialogEnumContainer;
using AirportNew.TypeOfDialogEnumContainer.GamesInsidePlane.SecurityMeasures;
using FenveFen;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zenject;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.TV_Clip
{
    public class SM_TV_LevelController : ABaseLevelController
    {
        #region CLASS VARIABLES

        private AChainOfFunctions _chainOfFunct;

        private SM_DialogEnumContainer _enumContainer;
        
        private I_SM_TV_DialogControllerInitData _dialogControllerInitData;
        private IDialogController _dialogController;
        private I_SM_TV_IconsController _iconsController;

        public AudioSource    _dictor;

        [SerializeField] 
        private Stewardess _stewardess;

        /// <summary>
        /// Phrase index: -1 before the sequence starts, 0 to 5 for the six lines, and 6 for leaving
        /// the scene. Only StartPhrazes changes it.
        /// </summary>
        private int state = -1;

        #endregion



        #region CLASS METHODS

        /// <summary>
        /// Zenject method injection. Awake uses _soundManager and the dialog-controller interface,
        /// so it relies on this having run first.
        /// </summary>
        [Inject]
        public void Constructor(I_SM_TV_DialogControllerInitData dialogControllerInitData,
                                ISoundManager soundManager,
                                IDialogController dialogController,
                                I_SM_TV_IconsController iconsController,
                                IParametersBetweenScenesManager parametersBetweenScenesManager)
        {
            _dialogControllerInitData = dialogControllerInitData;
            _soundManager = soundManager;
            _dialogController = dialogController;
            _iconsController = iconsController;
            _parametersBetweenScenesManager = parametersBetweenScenesManager;
        }

        private void Awake()
        {
            InitUserTypesVariables();
            _soundManager.LoadSoundResources();
            ExtractInputBetweenScenesParams();
            DataTransferToControllers();
        }

        private void Start()
        {
            AddFunctionsToChain();
            StartCoroutine(StartLevelActions());
        } 

        private void InitUserTypesVariables()
        {
            _chainOfFunct = new InsidePlaneChain();
            _enumContainer = new SM_DialogEnumContainer();
        }

        private void DataTransferToControllers()
        {
            _dialogControllerInitData.InitSoundManager(_soundManager);
            _dialogControllerInitData.InitIconsController(_iconsController);
        }

        protected override void ExtractInputBetweenScenesParams()
        {
        }

        private float WaitWhenSceneIsLoaded()
        {
            return 1f;
        }

        private void Update()
        {
            // Clicks count only in states 0 to 5. During the first second the state is still -1,
            // and at 6 the next scene is already loading. For example, a click during phrase 2
            // starts phrase 3 immediately.
            if (Input.GetMouseButtonDown(0) && state >= 0 && state < 6)
            {
                StartPhrazes();
            }
        }

        /// <summary>
        /// Returns 0 so it can also serve as a chain link, telling the chain to wait no time after
        /// it.
        /// </summary>
        private float StartPhrazes()
        {
            state++;
            StartCoroutine(PlayPhrase());
            return 0;
        }

        private IEnumerator PlayPhrase()
        {
            // Remembers which phrase this coroutine started for, so it can later tell whether a
            // click has moved the sequence on.
            int curr_state = state;


            // Clears the previous phrase's glow. Cases 0 and 5 show no new glow.
            _iconsController.HideGlow();
            
            switch (state)
            {
                case 0:
                    _stewardess.ChangeStateBehaviour(States.StateEnum.IDLE_TALK_STATE);
                    // Waits for the duration that PlayStream returns for the line played on the
                    // _dictor source.
                    yield return new WaitForSeconds(AudioController.PlayStream(_dictor, LanguageAudio.GetSoundByName("sds-19", true)));
                    break;
                
                case 1:
                    _iconsController.ShowGlowOnIcon(SM_TV_IconsController.Icons.CLOSE_BELTS);
                    _stewardess.ChangeStateBehaviour(States.StateEnum.IDLE_TALK_STATE);
                    yield return new WaitForSeconds(AudioController.PlayStream(_dictor, LanguageAudio.GetSoundByName("sds-20", true)));
                    break;
                case 2:
                    _iconsController.ShowGlowOnIcon(SM_TV_IconsController.Icons.CELL_PHONE);
                    _stewardess.ChangeStateBehaviour(States.StateEnum.IDLE_TALK_STATE);
                    yield return new WaitForSeconds(AudioController.PlayStream(_dictor, LanguageAudio.GetSoundByName("sds-21", true)));
                    break;
                case 3:
                    _iconsController.ShowGlowOnIcon(SM_TV_IconsController.Icons.NO_SMOKING);
                    _stewardess.ChangeStateBehaviour(States.StateEnum.IDLE_TALK_STATE);
                    yield return new WaitForSeconds(AudioController.PlayStream(_dictor, LanguageAudio.GetSoundByName("sds-22", true)));
                    break;
                case 4:
                    _iconsController.ShowGlowOnIcon(SM_TV_IconsController.Icons.STEWARDESS);
                    _stewardess.ChangeStateBehaviour(States.StateEnum.IDLE_TALK_STATE);
                    yield return new WaitForSeconds(AudioController.PlayStream(_dictor, LanguageAudio.GetSoundByName("sds-23", true)));
                    break;
                case 5:
                    _stewardess.ChangeStateBehaviour(States.StateEnum.IDLE_TALK_STATE);
                    yield return new WaitForSeconds(AudioController.PlayStream(_dictor, LanguageAudio.GetSoundByName("sds-24", true)));
                    break;
                case 6:
                    LoadingNextScene();
                    yield break;
            }
            // Suppose phrase 2 is playing and a click moves the state to 3, which starts a new
            // coroutine. When phrase 2's wait ends, 2 != 3, so this coroutine exits. Without the
            // check, both coroutines would call StartPhrazes and one phrase would be skipped.
            if (curr_state != state) yield break;
            _stewardess.ChangeStateBehaviour(States.StateEnum.IDLE_STATE);
            StartPhrazes();
        }

        private void LoadingNextScene()
        {
            // LoadSceneMode.Single replaces all currently loaded scenes with the target scene.
            SceneLoader.Instance.SwitchToScene(Scenes.SecurityMeasures,
                                               SceneLoader.TransitionMethod.Default,
                                               -1f,
                                               LoadSceneMode.Single);
        }

        private void AddFunctionsToChain()
        {
            _chainOfFunct.AddFunction(WaitWhenSceneIsLoaded);
            _chainOfFunct.AddFunction(StartPhrazes);
        }

        protected IEnumerator StartLevelActions()
        {
            var time = 0f;
            // Each link returns the number of seconds to wait before the next one: 1 s after
            // WaitWhenSceneIsLoaded, then 0 after StartPhrazes. WaitForSeconds(0) still yields for
            // at least one frame.
            while (!_chainOfFunct.IsAllLinksOfChainExecuted())
            {
                time = _chainOfFunct.ExecuteLinkOfChainAndPrepareNextLink();
                yield return new WaitForSeconds(time);
            }
        }

        #endregion
    }
}
