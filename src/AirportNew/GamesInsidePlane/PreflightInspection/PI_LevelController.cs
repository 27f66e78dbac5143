/*
 * Runs the preflight inspection scene as a series of timed step chains. Each chain holds functions
 * that return seconds, and StartLevelActions runs one link, waits the returned time, then repeats
 * until the chain is done. On first entry, sections one to four run, each later one started by a
 * completion handler registered in the intermediary. After section four a PlayerPrefs flag is set
 * to 1 and another scene loads. When this scene loads again with the flag set, sections five and
 * six run, and the flag is cleared before the final scene switch.
 */
using System.Collections;
using AirportNew.CommonAbstractClasses;
using AirportNew.GamesInsidePlane.PreflightInspection.GettersSetters;
using AirportNew.GamesInsidePlane.PreflightInspection.I_ExportParams;
using AirportNew.TypeOfActionsEnumContainer;
using AirportNew.TypeOfDialogEnumContainer;
using Assets.Game._Airport_New.Scripts._Telvivik;
using AirportNew.CommonInterfaces;
using UnityEngine;
using Zenject;
using AirportNew.SoundManager;

namespace AirportNew.GamesInsidePlane.PreflightInspection
{
    public class PI_LevelController : ABaseLevelController
    {
        /// <summary>
        /// Must be assigned in the Inspector, because InitVariables builds the zoom handler from
        /// this camera in Awake.
        /// </summary>
        [SerializeField]
        private Camera _cameraMain;

        /// <summary>
        /// One chain per section. Each is created empty in InitVariables and gets its links only
        /// when its section starts.
        /// </summary>
        private AChainOfFunctions _chainOfFunctSectionOne;
        private AChainOfFunctions _chainOfFunctSectionTwo;
        private AChainOfFunctions _chainOfFuncSectionThree;
        private AChainOfFunctions _chainOfFuncSectionFour;
        private AChainOfFunctions _chainOfFuncAfterSectionFourIsDone;
        private AChainOfFunctions _chainOfFuncSectionFive;
        private AChainOfFunctions _chainOfFuncSectionSix;
        private AChainOfFunctions _chainOfFuncAfterSectionSixIsDone;

        private PI_CameraZoomOnPanelHandler _cameraHandler;
        private PI_CameraParametersContainer _cameraParametersContainer;
        /// <summary>
        /// These two containers are shared: every dialog or action step sets the enum on the same
        /// instance right before passing it on.
        /// </summary>
        private PI_DialogEnumContainer _dialogEnumContainer;
        private PI_ActionsEnumContainer _actionsEnumContainer;

        private PI_Intermediary _intermediary;
        private bool _isTwoPlusChosen;
        /// <summary>
        /// Read from PlayerPrefs in Awake. Start uses it to choose between the first-entry path,
        /// which begins at section one, and the return path, which begins at section five.
        /// </summary>
        private bool _isSceneEnteredSecondTime;


        private I_PI_DialogControllerInitData _dialogControllerInitData;
        private I_PI_TapControllerInitData _tapControllerInitData;
        private I_PI_TapControllerExportParams _tapControllerExportParams;
        private IDialogController _dialogController;
        private I_PI_CharacterControllerGettersSetters _characterControllerGettersSetters;
        private I_PI_TapController _tapController;

        public PI_LevelController()
        {

        }

        /// <summary>
        /// Zenject calls this method to supply the collaborators. Awake and every chain step below
        /// depend on these fields.
        /// </summary>
        [Inject]
        public void Constructor(I_PI_DialogControllerInitData dialogControllerInitData, I_PI_TapControllerInitData tapControllerInitData, I_PI_TapControllerExportParams tapControllerExportParams,
            ISoundManager soundManager, IDialogController dialogController, I_PI_CharacterControllerGettersSetters characterControllerGettersSetters, I_PI_TapController tapController)
        {
            _dialogControllerInitData = dialogControllerInitData;
            _tapControllerInitData = tapControllerInitData;
            _tapControllerExportParams = tapControllerExportParams;
            _soundManager = soundManager;
            _dialogController = dialogController;
            _characterControllerGettersSetters = characterControllerGettersSetters;
            _tapController = tapController;
        }

        /// <summary>
        /// The order matters. The intermediary must exist before DataTransferToControllers hands it
        /// to the tap controller, and the flag must be read before it is exported. Doing this in
        /// Awake gives the dialog controller its sound manager and characters before its own Start
        /// builds the dialogs.
        /// </summary>
        private void Awake()
        {
            _soundManager.LoadSoundResources();
            InitVariables();
            InitIntermidiary();
            ExtractInputBetweenScenesParams();
            DataTransferToControllers();
        }

        /// <summary>
        /// Runs as a coroutine. On first entry the opening sound plays and its full length is
        /// awaited before section one starts. On a return visit, the three instrument panels are
        /// restored to their completed look and section five starts at once.
        /// </summary>
        private IEnumerator Start()
        {
            Airport3Parameters.SetBackMusic(0.5f);
            AssertVariables();

            if (_isSceneEnteredSecondTime == false)
            {
                AddFunctionsToChainOne();
                AudioController.PlaySound("hp-14", AudioController.StreamGroup.FX, 1f, false, 1f);
                // Waits for the clip's length as reported by LanguageAudio, so section one's first
                // line follows the opening sound instead of overlapping it.
                yield return new WaitForSeconds(
                    LanguageAudio.GetSoundByName("hp-14", true).length
                );
                StartCoroutine(StartLevelActions(_chainOfFunctSectionOne));
            }

            if (_isSceneEnteredSecondTime == true)
            {
                _tapController.RestorePanelsLookAsItWasFirstTimeCompleted();
                AddFunctionsToChainFive();
                StartCoroutine(StartLevelActions(_chainOfFuncSectionFive));
            }

        }

        private void AssertVariables()
        {

        }

        private void InitVariables()
        {
            _chainOfFunctSectionOne = new InsidePlaneChain();
            _chainOfFunctSectionTwo = new InsidePlaneChain();
            _chainOfFuncSectionThree = new InsidePlaneChain();
            _chainOfFuncSectionFour = new InsidePlaneChain();
            _chainOfFuncAfterSectionFourIsDone = new InsidePlaneChain();
            _chainOfFuncSectionFive = new InsidePlaneChain();
            _chainOfFuncSectionSix = new InsidePlaneChain();
            _chainOfFuncAfterSectionSixIsDone = new InsidePlaneChain();
            _cameraHandler = new PI_CameraZoomOnPanelHandler(_cameraMain);
            _cameraParametersContainer = new PI_CameraParametersContainer();
            _actionsEnumContainer = new PI_ActionsEnumContainer();
            _dialogEnumContainer = new PI_DialogEnumContainer();
        }

        private void UnblockButtonsOfPanelLeft()
        {
            _tapController.UnblockButtonsOfPanelLeft();
        }

        private void UnblockButtonsOfPanelCenter()
        {
            _tapController.UnblockButtonsOfPanelCenter();
        }

        private void UnblockButtonsOfPanelRight()
        {
            _tapController.UnblockButtonsOfPanelRight();
        }

        private void UnblockPanelDispatcher()
        {
            _tapController.UnblockPanelDispatcher();
        }

        private void UnblockPanelLeverBig()
        {
            _tapController.UnblockPanelLeverBig();
        }

        /// <summary>
        /// Invoked through the intermediary under PART_ONE_COMPLETED. It resets the camera from the
        /// left-panel zoom, then fills and starts the next chain. The other Part handlers follow
        /// the same pattern, each starting the chain that comes after its section.
        /// </summary>
        private void PartOneCompleted()
        {
            _cameraHandler.ResetCamera();
            AddFunctionsToChainTwo();
            StartCoroutine(StartLevelActions(_chainOfFunctSectionTwo));
        }

        private void PartTwoCompleted()
        {
            _cameraHandler.ResetCamera();
            AddFunctionsToChainThree();
            StartCoroutine(StartLevelActions(_chainOfFuncSectionThree));
        }

        private void PartThreeCompleted()
        {
            _cameraHandler.ResetCamera();
            AddFunctionsToChainFour();
            StartCoroutine(StartLevelActions(_chainOfFuncSectionFour));
        }

        private void PartFourCompleted()
        {
            _cameraHandler.ResetCamera();
            AddFunctionsToChainAfterSectionFourIsDone();
            StartCoroutine(StartLevelActions(_chainOfFuncAfterSectionFourIsDone));
        }

        private void PartFiveCompleted()
        {
            _cameraHandler.ResetCamera();
            AddFunctionsToChainSix();
            StartCoroutine(StartLevelActions(_chainOfFuncSectionSix));
        }

        private void PartSixCompleted()
        {
            _cameraHandler.ResetCamera();
            AddFunctionsToChainAfterSectionSixIsDone();
            StartCoroutine(StartLevelActions(_chainOfFuncAfterSectionSixIsDone));
        }


        /// <summary>
        /// Binds each action enum to its handler on this class. A single container is reused, with
        /// its enum changed before every SetAction call. Sections move forward through the PART
        /// handlers registered here, because each section chain ends after unblocking a panel.
        /// </summary>
        private void InitIntermidiary()
        {
            _intermediary = new PI_Intermediary(this);
            var typeOfActionEnum = new PI_ActionsEnumContainer();

            typeOfActionEnum.SetActionEnum(PI_ActionsEnum.UNBLOCK_BUTTONS_OF_PANEL_LEFT);
            _intermediary.SetAction(typeOfActionEnum, UnblockButtonsOfPanelLeft);

            typeOfActionEnum.SetActionEnum(PI_ActionsEnum.UNBLOCK_BUTTONS_OF_PANEL_CENTER);
            _intermediary.SetAction(typeOfActionEnum, UnblockButtonsOfPanelCenter);

            typeOfActionEnum.SetActionEnum(PI_ActionsEnum.UNBLOCK_BUTTONS_OF_PANEL_RIGHT);
            _intermediary.SetAction(typeOfActionEnum, UnblockButtonsOfPanelRight);

            typeOfActionEnum.SetActionEnum(PI_ActionsEnum.UNBLOCK_PANEL_DISPATCHER);
            _intermediary.SetAction(typeOfActionEnum, UnblockPanelDispatcher);

            typeOfActionEnum.SetActionEnum(PI_ActionsEnum.UNBLOCK_PANEL_LEVER_BIG);
            _intermediary.SetAction(typeOfActionEnum, UnblockPanelLeverBig);

            typeOfActionEnum.SetActionEnum(PI_ActionsEnum.PART_ONE_COMPLETED);
            _intermediary.SetAction(typeOfActionEnum, PartOneCompleted);

            typeOfActionEnum.SetActionEnum(PI_ActionsEnum.PART_TWO_COMPLETED);
            _intermediary.SetAction(typeOfActionEnum, PartTwoCompleted);

            typeOfActionEnum.SetActionEnum(PI_ActionsEnum.PART_THREE_COMPLETED);
            _intermediary.SetAction(typeOfActionEnum, PartThreeCompleted);

            typeOfActionEnum.SetActionEnum(PI_ActionsEnum.PART_FOUR_COMPLETED);
            _intermediary.SetAction(typeOfActionEnum, PartFourCompleted);

            typeOfActionEnum.SetActionEnum(PI_ActionsEnum.PART_FIVE_COMPLETE);
            _intermediary.SetAction(typeOfActionEnum, PartFiveCompleted);

            typeOfActionEnum.SetActionEnum(PI_ActionsEnum.PART_SIX_COMPLETE);
            _intermediary.SetAction(typeOfActionEnum, PartSixCompleted);
        }

        /// <summary>
        /// GetInt returns 0 when the key was never stored, so a first run counts as a first entry.
        /// Any non-zero value, such as the 1 written by AfterSectionFourIsDoneNextLevel, means a
        /// return visit.
        /// </summary>
        protected override void ExtractInputBetweenScenesParams()
        {
            _isTwoPlusChosen = true;
            int isSceneEnteredSecondTimeInt = PlayerPrefs.GetInt(Airport3Parameters.PREFLIGHT_SCENE_ENTERED_SECOND_TIME);
            _isSceneEnteredSecondTime = isSceneEnteredSecondTimeInt == 0 ? false : true;
        }

        /// <summary>
        /// Gives the tap controller the flag, the intermediary and the dialog controller, which it
        /// forwards to its panels. Gives the dialog controller the sound manager and the three
        /// characters taken from the character controller.
        /// </summary>
        private void DataTransferToControllers()
        {
            _tapControllerExportParams.SetIsSceneEnteredSecondTimeExport(_isSceneEnteredSecondTime);
            _tapControllerInitData.InitIntermediary(_intermediary);
            _tapControllerInitData.InitDialogController(_dialogController);
            _dialogControllerInitData.InitSoundManager(_soundManager);
            _dialogControllerInitData.InitPilot(_characterControllerGettersSetters.GetPilot());
            _dialogControllerInitData.InitPilotSecond(_characterControllerGettersSetters.GetPilotSecond());
            _dialogControllerInitData.InitDispatcher(_characterControllerGettersSetters.GetDispatcher());
        }

        /// <summary>
        /// A half-second pause used as the first link of most chains, so a section does not start
        /// speaking the instant it begins.
        /// </summary>
        private float DelayOnStartOfChain()
        {
            return 0.5f;
        }

        /// <summary>
        /// Every Say step follows this pattern: set the dialog enum, start the dialog and return
        /// its time. The chain then waits for the whole line; a 2.5 s line delays the next link by
        /// 2.5 s.
        /// </summary>
        private float PilotSayEnableBatteriesCheckElectricity()
        {
            _dialogEnumContainer.SetDialogEnum(PI_DialogsEnum.ENABLE_BATTERIES_CHECK_ELECTRICITY);
            float timeOfDialog = _dialogController.StartDialog(_dialogEnumContainer);
            return timeOfDialog;
        }

        /// <summary>
        /// Unblocks the left panel through the intermediary, which ends up in
        /// UnblockButtonsOfPanelLeft, then zooms the camera to that panel. As the last link, its
        /// 0.5 s only delays the chain's end. Section two waits for PartOneCompleted.
        /// </summary>
        private float DisableBlockingOfSectionOne()
        {
            _actionsEnumContainer.SetActionEnum(PI_ActionsEnum.UNBLOCK_BUTTONS_OF_PANEL_LEFT);
            _intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);

            Vector3 leftPanelPosition = _cameraParametersContainer.GetLeftPanelPosition();
            float leftPanelOrthoSize = _cameraParametersContainer.GetLeftPanelOrthoSize();
            _cameraHandler.MakeTransition(leftPanelPosition, leftPanelOrthoSize);
            return 0.5f;
        }

        /// <summary>
        /// Section one is a 0.5 s pause, the pilot's battery line, then the left panel unblocked
        /// and framed.
        /// </summary>
        private void AddFunctionsToChainOne()
        {
            _chainOfFunctSectionOne.AddFunction(DelayOnStartOfChain);
            _chainOfFunctSectionOne.AddFunction(PilotSayEnableBatteriesCheckElectricity);
            _chainOfFunctSectionOne.AddFunction(DisableBlockingOfSectionOne);
        }

        private float PilotSecondSayElectricityIsOk()
        {
            _dialogEnumContainer.SetDialogEnum(PI_DialogsEnum.ELECTRICITY_IS_OK);
            float timeOfDialog = _dialogController.StartDialog(_dialogEnumContainer);
            return timeOfDialog;
        }

        private float PilotSayCheckCommunicationWithDispatcher()
        {
            _dialogEnumContainer.SetDialogEnum(PI_DialogsEnum.CHECK_COMMUNICATION_WITH_DISPATCHER);
            float timeOfDialog = _dialogController.StartDialog(_dialogEnumContainer);
            return timeOfDialog;
        }

        /// <summary>
        /// Ends section two by unblocking the dispatcher panel and moving the camera to it.
        /// </summary>
        private float DisableBlockingOfSectionTwo()
        {
            _actionsEnumContainer.SetActionEnum(PI_ActionsEnum.UNBLOCK_PANEL_DISPATCHER);
            _intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);

            Vector3 dispatcherPanelPosition = _cameraParametersContainer.GetDispatcherPanelPosition();
            float dispatcherPanelOrthoSize = _cameraParametersContainer.GetDispatcherPanelOrthoSize();
            _cameraHandler.MakeTransition(dispatcherPanelPosition, dispatcherPanelOrthoSize);
            return 0.5f;
        }

        private void AddFunctionsToChainTwo()
        {
            _chainOfFunctSectionTwo.AddFunction(DelayOnStartOfChain);
            _chainOfFunctSectionTwo.AddFunction(PilotSecondSayElectricityIsOk);
            _chainOfFunctSectionTwo.AddFunction(PilotSayCheckCommunicationWithDispatcher);
            _chainOfFunctSectionTwo.AddFunction(DisableBlockingOfSectionTwo);
        }

        private float PilotSecondSayCommunicationIsOk()
        {
            _dialogEnumContainer.SetDialogEnum(PI_DialogsEnum.COMMUNICATION_IS_OK);
            float timeOfDialog = _dialogController.StartDialog(_dialogEnumContainer);
            return timeOfDialog;
        }

        private float PilotSayCheckHydraulics()
        {
            _dialogEnumContainer.SetDialogEnum(PI_DialogsEnum.CHECK_HYDRAULICS);
            float timeOfDialog = _dialogController.StartDialog(_dialogEnumContainer);
            return timeOfDialog;
        }

        private float DisableBlockingOfSectionThree()
        {
            _actionsEnumContainer.SetActionEnum(PI_ActionsEnum.UNBLOCK_BUTTONS_OF_PANEL_CENTER);
            _intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);

            Vector3 centerPanelPosition = _cameraParametersContainer.GetCenterPanelPosition();
            float dispatcherPanelOrthoSize = _cameraParametersContainer.GetDispatcherPanelOrthoSize();
            _cameraHandler.MakeTransition(centerPanelPosition, dispatcherPanelOrthoSize);
            return 0.5f;
        }

        /// <summary>
        /// Unlike the other sections, this chain has no starting pause and begins with the line at
        /// once.
        /// </summary>
        private void AddFunctionsToChainThree()
        {
            _chainOfFuncSectionThree.AddFunction(PilotSecondSayCommunicationIsOk);
            _chainOfFuncSectionThree.AddFunction(PilotSayCheckHydraulics);
            _chainOfFuncSectionThree.AddFunction(DisableBlockingOfSectionThree);
        }

        private float PilotSecondSayHydraulicsIsOk()
        {
            _dialogEnumContainer.SetDialogEnum(PI_DialogsEnum.HYDRAULICS_IS_OK);
            float timeOfDialog = _dialogController.StartDialog(_dialogEnumContainer);
            return timeOfDialog;
        }

        private float PilotSayEnableFuelPumps()
        {
            _dialogEnumContainer.SetDialogEnum(PI_DialogsEnum.ENABLE_FUEL_PUMPS_CHECK_FUEL_TANKS);
            float timeOfDialog = _dialogController.StartDialog(_dialogEnumContainer);
            return timeOfDialog;
        }

        /// <summary>
        /// Unblocks and frames the right panel. The next step then waits for PartFourCompleted.
        /// </summary>
        private float DisableBlokingOfSectionFour()
        {
            _actionsEnumContainer.SetActionEnum(PI_ActionsEnum.UNBLOCK_BUTTONS_OF_PANEL_RIGHT);
            _intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);

            Vector3 rightPanelPosition = _cameraParametersContainer.GetRightPanelPosition();
            float rightPanelOrthoSize = _cameraParametersContainer.GetRightPanelOrthoSize();
            _cameraHandler.MakeTransition(rightPanelPosition, rightPanelOrthoSize);
            return 0.5f;
        }

        private void AddFunctionsToChainFour()
        {
            _chainOfFuncSectionFour.AddFunction(DelayOnStartOfChain);
            _chainOfFuncSectionFour.AddFunction(PilotSecondSayHydraulicsIsOk);
            _chainOfFuncSectionFour.AddFunction(PilotSayEnableFuelPumps);
            _chainOfFuncSectionFour.AddFunction(DisableBlokingOfSectionFour);
        }

        private float PilotSecondSayPumpsIsOk()
        {
            _dialogEnumContainer.SetDialogEnum(PI_DialogsEnum.PUMPS_ARE_OK_FUEL_TANKS_FULL);
            float timeOfDialog = _dialogController.StartDialog(_dialogEnumContainer);
            return timeOfDialog;
        }

        /// <summary>
        /// Writes the flag before switching scenes, so the next load of this scene takes the return
        /// path in Start. Returns 0 because this is the chain's last link.
        /// </summary>
        private float AfterSectionFourIsDoneNextLevel()
        {
            PlayerPrefs.SetInt(Airport3Parameters.PREFLIGHT_SCENE_ENTERED_SECOND_TIME, 1);
            FenveFen.SceneLoader.Instance.SwitchToScene(FenveFen.Scenes.PreflightInspectionPlaneGeneralView);
            return 0;
        }

        private void AddFunctionsToChainAfterSectionFourIsDone()
        {
            _chainOfFuncAfterSectionFourIsDone.AddFunction(DelayOnStartOfChain);
            _chainOfFuncAfterSectionFourIsDone.AddFunction(PilotSecondSayPumpsIsOk);
            _chainOfFuncAfterSectionFourIsDone.AddFunction(AfterSectionFourIsDoneNextLevel);
        }

        private float PilotSayPreflightInspectionComplete()
        {
            _dialogEnumContainer.SetDialogEnum(PI_DialogsEnum.PREFLIGHT_INSPECTION_COMPLETE);
            float timeOfDialog = _dialogController.StartDialog(_dialogEnumContainer);
            return timeOfDialog;
        }

        /// <summary>
        /// On the return visit the dispatcher panel is unblocked again without a camera move. The
        /// 0.3 s is section five's last wait.
        /// </summary>
        private float DisableBlockingOfPanelDispatcherSecondTime()
        {
            _actionsEnumContainer.SetActionEnum(PI_ActionsEnum.UNBLOCK_PANEL_DISPATCHER);
            _intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);
            return 0.3f;
        }

        /// <summary>
        /// Section five runs only on the return visit: a pause, the pilot's completion line, then
        /// the dispatcher panel unblocked. PartFiveCompleted then starts section six.
        /// </summary>
        private void AddFunctionsToChainFive()
        {
            _chainOfFuncSectionFive.AddFunction(DelayOnStartOfChain);
            _chainOfFuncSectionFive.AddFunction(PilotSayPreflightInspectionComplete);
            _chainOfFuncSectionFive.AddFunction(DisableBlockingOfPanelDispatcherSecondTime);
        }

        private float PilotSayIncreaseThrustOfAllEngines()
        {
            _dialogEnumContainer.SetDialogEnum(PI_DialogsEnum.INCREASE_THRUST_OF_ALL_ENGINES);
            float timeOfDialog = _dialogController.StartDialog(_dialogEnumContainer);
            return timeOfDialog;
        }

        /// <summary>
        /// Unblocks the large lever panel and leaves the camera where it is.
        /// </summary>
        private float DisableBlockingOfPanelLeverBig()
        {
            _actionsEnumContainer.SetActionEnum(PI_ActionsEnum.UNBLOCK_PANEL_LEVER_BIG);
            _intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);
            return 0.5f;
        }

        private void AddFunctionsToChainSix()
        {
            _chainOfFuncSectionSix.AddFunction(DelayOnStartOfChain);
            _chainOfFuncSectionSix.AddFunction(PilotSayIncreaseThrustOfAllEngines);
            _chainOfFuncSectionSix.AddFunction(DisableBlockingOfPanelLeverBig);
        }

        /// <summary>
        /// Only returns 1.0, which gives the chain a one-second wait between its starting pause and
        /// the second pilot's line.
        /// </summary>
        private float PlaySoundRoarOfTurbins()
        {
            return 1.0f;
        }

        private float PilotSecondSayEnginesThrustAtMax()
        {
            _dialogEnumContainer.SetDialogEnum(PI_DialogsEnum.ENGINES_THRUST_AT_MAX);
            float timeOfDialog = _dialogController.StartDialog(_dialogEnumContainer);
            return timeOfDialog;
        }

        /// <summary>
        /// Clears the flag before leaving, so the next visit starts again from section one. The 0.8
        /// s wait comes after the scene switch has been requested.
        /// </summary>
        private float AfterAllCompleteNextLevel()
        {
            PlayerPrefs.SetInt(Airport3Parameters.PREFLIGHT_SCENE_ENTERED_SECOND_TIME, 0);
            FenveFen.SceneLoader.Instance.SwitchToScene(FenveFen.Scenes.Scene6_2);
            return 0.8f;
        }

        private void AddFunctionsToChainAfterSectionSixIsDone()
        {
            _chainOfFuncAfterSectionSixIsDone.AddFunction(DelayOnStartOfChain);
            _chainOfFuncAfterSectionSixIsDone.AddFunction(PlaySoundRoarOfTurbins);
            _chainOfFuncAfterSectionSixIsDone.AddFunction(PilotSecondSayEnginesThrustAtMax);
            _chainOfFuncAfterSectionSixIsDone.AddFunction(AfterAllCompleteNextLevel);
        }

        /// <summary>
        /// Each pass runs the current link, which also advances the chain, then suspends for the
        /// seconds that link returned. For section one: wait 0.5 s, then the length of the battery
        /// line, then 0.5 s after the left panel is unblocked. The loop ends once the chain reports
        /// all links executed.
        /// </summary>
        protected IEnumerator StartLevelActions(AChainOfFunctions chainOfFunctions)
        {
            float time = 0;

            while (chainOfFunctions.IsAllLinksOfChainExecuted() == false)
            {
                time = chainOfFunctions.ExecuteLinkOfChainAndPrepareNextLink();
                yield return new WaitForSeconds(time);
            }
        }
    }
}
