/*
 * Runs a short scripted scene. On Awake it loads sounds, reads and clears the parameters handed
 * over from the previous scene, wakes the registered controllers, and gives the captain and the
 * sound manager to the dialog controller. On Start it starts the cloud and ground scrolling,
 * queues a fixed sequence of steps in a chain, and a coroutine runs them one at a time. Each step
 * returns how many seconds to wait before the next one. The last step loads the next level, and
 * then the chain is rewound to its first link.
 */
using AirportNew.AirportEnums;
using AirportNew.AirportEnums.HarmfulPassengerMiniGameEnum;
using AirportNew.Character;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using AirportNew.HelperScriptsCommonToAllGameScenes;
using AirportNew.ParametersBetweenScenesManager;
using AirportNew.PrimitiveTypesInWrappers.Airport;
using AirportNew.SoundManager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    public class HC_LevelController : ABaseLevelController
    {
        #region Variables

        private IDialogController       _dialogController;
        private IHC_CharacterController _characterController;
        private IHC_DisplayController _displayController;
        private IHC_CameraController  _cameraController;
        private ICloudController _cloudController;
        private IGroundBGController _groundController;

        /// <summary>
        /// Holds the controllers that need an OnAwake call. It is created in Constructor and used
        /// from Awake, so Awake assumes injection has already run.
        /// </summary>
        private ISubmitionAwakableAndStartAPIHandler _substitutionAPIHandler;
        private HC_ExportParams _parametrs;
        private AChainOfFunctions _chainOfFunct;
        private Offset _offset;
        /// <summary>
        /// Says which dialog StartDialog plays. It is created with the captain phrase and switched
        /// later by PlayManyAdventuresPhrase.
        /// </summary>
        private HC_DialogEnumContainer _enumContainer;
        #endregion


        #region Constructors
        public HC_LevelController() { }
        [Inject]
        public void Constructor(ISoundManager soundManager ,
                                 IDialogController dialogController,
                                IParametersBetweenScenesManager parametersBetweenScenesManager,
                                ILoadLevelController loadLevelController,
                                IHC_CharacterController characterController,
                                IHC_DisplayController displayController,
                                IHC_CameraController cameraController,
                                ICloudController cloudController,
                                IGroundBGController groundController
                                )
        {
            _soundManager                   = soundManager;
            _parametersBetweenScenesManager = parametersBetweenScenesManager;
            _dialogController               = dialogController;
            _loadLevelController            = loadLevelController;

            _characterController            = characterController;
            _displayController              = displayController;
            _cameraController               = cameraController;
            _cloudController = cloudController;
            _groundController = groundController;

            // The handler is filled here and not in Awake, because CallOnAwakes in Awake reads it.
            InitSubstAPIHandlerAndFillIt();
        }
        #endregion

        #region UnityMethods
        /// <summary>
        /// The order matters. CallOnAwakes wakes the controllers before DataTransferTocontrollers
        /// hands them data. InitUserTypesVariables must create _chainOfFunct, _enumContainer and
        /// _offset before Start adds functions that use them.
        /// </summary>
        private void Awake()
        {
            _soundManager.LoadSoundResources();
            ExtractInputBetweenScenesParams();

            CallOnAwakes();
            InitUserTypesVariables();
            DataTransferTocontrollers();
        }
        private void Start()
        {
            AddFunctionsToChain();
            _cloudController.StartMoveClouds();
            _groundController.StartMoveGroundBG();
            StartCoroutine(StartLevelActions());
        }

        #endregion

        #region Overriden methods
        protected override void ExtractInputBetweenScenesParams()
        {
            // The cast assumes the stored container is an HC_ExportParams. ClearMemory runs right
            // after, so the stored parameters are consumed once, here.
            _parametrs = (HC_ExportParams)_parametersBetweenScenesManager.DeSerializeFromMemory();
            _parametersBetweenScenesManager.ClearMemory();
        }


        #endregion

        #region Initialisation
        private void InitSubstAPIHandlerAndFillIt()
        {
            _substitutionAPIHandler = new SubstitutionUnityAPIHandler();

            // Only these four controllers are registered. The display and character controllers
            // get no OnAwake call from this handler.
            _substitutionAPIHandler.RegistrateAwakableObject(_dialogController as IAwakable);
            _substitutionAPIHandler.RegistrateAwakableObject(_cameraController as IAwakable);
            _substitutionAPIHandler.RegistrateAwakableObject(_cloudController as IAwakable);
            _substitutionAPIHandler.RegistrateAwakableObject(_groundController as IAwakable);

        }

        private void InitUserTypesVariables()
        {
            _chainOfFunct = new InsidePlaneChain();
            _enumContainer = new HC_DialogEnumContainer(HC_DialogsEnum.FLYING_HIGH);
            // This 0.5 s is added after each spoken phrase in the chain.
            _offset = new Offset(0.5f);
        }

        private void DataTransferTocontrollers()
        {

            // The cast relies on the installer binding IDialogController to an HC_DialogController
            // instance.
            ACharacter captain = _characterController.GetCaptain();
            (_dialogController as HC_DialogController).SetCaptain(captain);
            _dialogController.SetSoundManager(_soundManager);
        }

        #endregion

        #region Chain of functs
        /// <summary>
        /// Each added function returns the seconds StartLevelActions waits before it runs the next
        /// one, so the order of these calls is the scene's timeline. A step that returns 0, such as
        /// TurnOnCloudsInCabin, lets the next step follow with no added delay.
        /// </summary>
        private void AddFunctionsToChain()
        {
            _chainOfFunct.AddFunction(() => DelayAfterLoadScene());
            _chainOfFunct.AddFunction(() => _displayController.TurnOnDisplay());
            _chainOfFunct.AddFunction(() => TurnOnCloudsInCabin());
            _chainOfFunct.AddFunction(() => _cameraController.CloseCamera());

            _chainOfFunct.AddFunction(() => PlayCaptainPhrase());
            _chainOfFunct.AddFunction(()=>_cameraController.FarCamera());
            _chainOfFunct.AddFunction(() => _displayController.TurnOffDisplay());
            _chainOfFunct.AddFunction(() => PlayManyAdventuresPhrase());
            _chainOfFunct.AddFunction(() => LoadNexLevel());
        }

        #endregion

        #region ChainFunctions
        private void CallOnAwakes()
        {
            _substitutionAPIHandler.CallAwakableObjects();
        }

        /// <summary>
        /// Fixed 0.7 s pause before the first visible action.
        /// </summary>
        private float DelayAfterLoadScene()
        {
            float time = 0.7f;
            return time;
        }
        /// <summary>
        /// Waits for the dialog's reported length plus the 0.5 s offset. For example, a 3 s phrase
        /// gives 3.5 s.
        /// </summary>
        private float PlayCaptainPhrase()
        {
            float time = _dialogController.StartDialog(_enumContainer);
            return time + _offset.GetOffset();
        }
        private float PlayManyAdventuresPhrase()
        {
            // Both phrases share one container. This switch replaces the captain phrase's value,
            // so this step has to come after PlayCaptainPhrase.
            _enumContainer.SetFP_DialogsEnum(HC_DialogsEnum.MANY_ADVENTURES_AWAIT);
            float time = _dialogController.StartDialog(_enumContainer);
            return time + _offset.GetOffset();
        }
        private float TurnOnCloudsInCabin()
        {
            // The cast assumes the bound ICloudController also implements IHC_CloudController.
            // Returning 0 lets the camera step follow at once.
            float time = 0;
            (_cloudController as IHC_CloudController).MoveCloudsInCabin();
            return time;
        }

        private float LoadNexLevel()
        {
            // The 0.1 s is the last wait in the chain. The actual scene switch happens in the load
            // controller's own coroutine.
            float time = 0.1f;
            _loadLevelController.LoadNextLevel();
            return time;
        }

        /// <summary>
        /// Each pass runs one link, which also moves the chain to its next link, and then waits the
        /// returned time. When every link has run, the chain is reset to its first link.
        /// </summary>
        protected IEnumerator StartLevelActions()
        {
            while (!_chainOfFunct.IsAllLinksOfChainExecuted())
            {
                float time = _chainOfFunct.ExecuteLinkOfChainAndPrepareNextLink();
                yield return new WaitForSeconds(time);
            }

            (_chainOfFunct as InsidePlaneChain).SetLinkOfChainToStart();
        }

        #endregion

    }
}
