/*
 * Runs the passenger seating mini-game. Zenject calls Constructor with the controllers, Awake
 * wires them together in a fixed order, and Start plays an intro sound and the full opening dialog
 * before launching the first of three InsidePlaneChain sequences. Each chain link returns the
 * seconds to wait, and StartLevelActions steps through whichever chain _chainOfFunct points at.
 * The first chain brings a passenger and enables chair taps, then the tap controller's
 * intermediary calls SwitchChain to seat that passenger. StartChain then either repeats the first
 * chain for the next passenger or runs the last chain, which plays the closing dialog, saves
 * progress and loads the map.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using AirportEnums;

    using AirportNew.AirportEnums.PassengerSeatingMiniGameEnum;
    using AirportNew.CommonInterfaces;
    using AirportNew.Character;
    using AirportNew.CommonAbstractClasses;
    using AirportNew.GamesInsidePlane.SecurityMeasures;
    using AirportNew.HelperScriptsCommonToAllGameScenes;
    using AirportNew.ParametersBetweenScenesManager;
    using AirportNew.PrimitiveTypesInWrappers;
    using AirportNew.PrimitiveTypesInWrappers.Airport;
    using AirportNew.SoundManager;
    using AirportNew.TransitionToMiniGameHandler;
    using AirportNew.TypeOfActionsEnumContainer;
    using AirportNew.TypeOfActionsEnumContainer.InsidePlane;
    using AirportNew.TypeOfDialogEnumContainer;
    using AirportNew.TypeOfDialogEnumContainer.GamesInsidePlane.PassengersSeatingMiniGame;

    using Assets.Game._Airport_New.Scripts.Telvivik;

    using DG.Tweening;

    using FenveFen;

    using System;
    using System.Collections;
    using System.Collections.Generic;

    using UnityEngine;
    using UnityEngine.SceneManagement;

    using Zenject;

    using _Telvivik = Assets.Game._Airport_New.Scripts._Telvivik;


    public class PassengersSeatingMiniGameLevelController : ABaseLevelController
    {
        protected IDialogController _dialogController;

        private IPassangersSeatingsMiniGameCharacterController _characterController;
        private ISubmitionAwakableAndStartAPIHandler _substitutionAPIHandler;
        private IPassengerSeatingMiniGameChairController _chairController;
        private IPassangersSeatingsMiniGameColAndRowSetterController _colorController;
        private IPassengerSeatingMiniGameTapController _tapController;
        private IPassangersSeatingsMiniGameShelvesController _shelvesController;
        private ICloudController _cloudController;
        private IPassengerSeatingsMiniGamePromptsController _promptsController;

        private List<AChainOfFunctions> _chainContainer;
        /// <summary>
        /// The chain StartLevelActions runs; Start, SwitchChain and the two Trigger methods replace
        /// it before each new run.
        /// </summary>
        private AChainOfFunctions _chainOfFunct;
        private PassengersSeatingMiniGameDialogEnumContainer _enumContainer;

        private PassengersSeatingMiniGameIntermediary _intermediary;
        private Offset _offset;
        /// <summary>
        /// Raised once in Start and once each time StartChain sends in another passenger; it is
        /// compared with _countOfCharacters.
        /// </summary>
        private Counter _counter;
        private ParamsBetween_PassSeat_And_SecMeas _parametrs;

        /// <summary>
        /// Read at the end of Awake from the character controller.
        /// </summary>
        private int _countOfCharacters;

        /// <summary>
        /// Passenger types set in the inspector; for these types TurnOnClikElem calls
        /// ClickAutomatic on the current prompt.
        /// </summary>
        [SerializeField] private List<Passanger> _passengersWithoutActions;

        public static PassengersSeatingMiniGameLevelController Instance;
        /// <summary>
        /// Value that LoadNextLevel writes to SCENES_GAMES_COMPLETE when the stored value is lower.
        /// </summary>
        private int _currentLvl = 5;

        public PassengersSeatingMiniGameLevelController()
        {

        }

        /// <summary>
        /// Called by Zenject, and Awake and Start depend on every field set here. _chairController
        /// must be assigned before InitSubstAPIHandlerAndFillIt runs, because that method reads the
        /// chairs from it.
        /// </summary>
        [Inject]
        public void Constructor(ISoundManager soundManager,
                                IDialogController dialogController,
                                IParametersBetweenScenesManager parametersBetweenScenesManager,
                                ILoadLevelController loadLevelController,
                                IPassangersSeatingsMiniGameCharacterController characterController,
                                IPassengerSeatingMiniGameChairController chairController,
                                IPassangersSeatingsMiniGameColAndRowSetterController colorController,
                                IPassengerSeatingMiniGameTapController tapController,
                                IPassangersSeatingsMiniGameShelvesController shelvesController,
                                ICloudController cloudController,
                                IPassengerSeatingsMiniGamePromptsController promptsController)
        {
            _soundManager = soundManager;

            _dialogController = dialogController;
            _parametersBetweenScenesManager = parametersBetweenScenesManager;
            _loadLevelController = loadLevelController;

            _characterController = characterController;
            _chairController = chairController;
            _colorController = colorController;
            _tapController = tapController;
            _shelvesController = shelvesController;
            _cloudController = cloudController;
            _promptsController = promptsController;

            InitSubstAPIHandlerAndFillIt();
        }

        /// <summary>
        /// Order matters here. The registered objects are awoken before any controller data is
        /// read, and InitUserTypesVariables creates _enumContainer, _counter and _offset for later
        /// use. ColorAndRowsSetOperations and ExtractInputBetweenScenesParams must both precede
        /// SaveExportParams, which reads the color data and the _parametrs object they produce.
        /// </summary>
        private void Awake()
        {
            Instance = this;
            CroossSceneData.Clear();
            _soundManager.LoadSoundResources();

            CallOnAwakes();
            InitUserTypesVariables();
            DataTransferTocontrollers();
            ColorAndRowsSetOperations();
            ExtractInputBetweenScenesParams();
            SaveExportParams();
            InitIntermidiateAndGetItToTapController();
            InitCollectionsVariables();
            SetTapControllerToTapElem();

            _promptsController.SetIsTwoPlusChosen(true);
            _countOfCharacters = _characterController.GetCountOfPassengers();
        }

        /// <summary>
        /// Runs after Awake, so _chainContainer already exists when the chains are built.
        /// </summary>
        private IEnumerator Start()
        {
            _Telvivik.Airport3Parameters.SetBackMusic(0.5f);
            AddFunctionsToChainToContainer();
            _counter.Increment();

            AudioController.PlaySound("hp-11", AudioController.StreamGroup.FX, 1f);

            // Waits as long as the hp-11 clip returned by LanguageAudio lasts before the opening
            // dialog starts.
            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-11", true).length);

            float timePrologAndTimeOfAllStartGameProcessDialogs = PlayFirstPhrase1();
            // Starts the first chain two thirds of the way into the opening dialog. For a 6 s
            // dialog the call fires at 6 − 2 = 4 s, so the passenger begins moving during its last
            // third.
            DOVirtual.DelayedCall(timePrologAndTimeOfAllStartGameProcessDialogs - timePrologAndTimeOfAllStartGameProcessDialogs / 3, () =>
            {
                StartCoroutine(StartLevelActions());
            });

            _cloudController.StartMoveClouds();
        }

        /// <summary>
        /// Builds the three chains. Links run in the order they are added, and each returns the
        /// delay before the next. The second chain ends with StartChain, which chooses what runs
        /// next.
        /// </summary>
        private void AddFunctionsToChainToContainer()
        {
            InsidePlaneChain p_firstChainContainer = new InsidePlaneChain();
            p_firstChainContainer.AddFunction(_characterController.MovePassangerFromSceren);
            p_firstChainContainer.AddFunction(SetCurColorToTapControllerAndPromptsHandler);
            p_firstChainContainer.AddFunction(PlayFirstPhrase2);
            p_firstChainContainer.AddFunction(StartShowPrompts);
            p_firstChainContainer.AddFunction(TurnOnClikElem);

            InsidePlaneChain p_secondChainContainer = new InsidePlaneChain();
            p_secondChainContainer.AddFunction(TurnOfClikElem);
            p_secondChainContainer.AddFunction(ExchangeDataBetweenControllers);
            p_secondChainContainer.AddFunction(PlayTakeYorPlacePhrase);
            p_secondChainContainer.AddFunction(_characterController.FadeTicketFromCurrentCharacter);
            p_secondChainContainer.AddFunction(_characterController.MovePassengerToThrowPlace);
            p_secondChainContainer.AddFunction(_characterController.ThrowLuggage);
            p_secondChainContainer.AddFunction(_characterController.MovePassangerToHisPlace);
            p_secondChainContainer.AddFunction(_characterController.MovePassangerCloseToChairBeforeJump);
            p_secondChainContainer.AddFunction(_characterController.JumpProcess);
            p_secondChainContainer.AddFunction(StartChain);

            InsidePlaneChain p_thirdChainContainer = new InsidePlaneChain();
            p_thirdChainContainer.AddFunction(TurnOfClikElem);
            p_thirdChainContainer.AddFunction(PlayAllPassOnTheirPlaces);
            p_thirdChainContainer.AddFunction(LoadNextLevel);

            // Each chain is later fetched by the int value of a PassengersInsidePlaneChainEnum
            // member (BEFORE_CHOSE, AFTER_CHOSE, END_OF_LEVEL), so this add order must match those
            // values.
            _chainContainer.Add(p_firstChainContainer);
            _chainContainer.Add(p_secondChainContainer);
            _chainContainer.Add(p_thirdChainContainer);
            _chainOfFunct = p_firstChainContainer;
        }

        protected override void ExtractInputBetweenScenesParams()
        {
            // An explicit cast, so a stored object of another type throws InvalidCastException,
            // while null falls back to a new parameters object. SaveExportParams stores this
            // object back after the memory is cleared.
            _parametrs = (ParamsBetween_PassSeat_And_SecMeas)_parametersBetweenScenesManager.DeSerializeFromMemory() ?? new ParamsBetween_PassSeat_And_SecMeas();
            _parametersBetweenScenesManager.ClearMemory();
        }

        private void DataTransferTocontrollers()
        {
            // The as cast yields null unless the injected dialog controller is a
            // PassengersSeatingMiniGameDialogController, and the next call would then throw. The
            // stewardess must reach the dialog controller before any dialog starts.
            ACharacter p_stewardess = _characterController.GetStewardess();
            (_dialogController as PassengersSeatingMiniGameDialogController).SetStewardess(p_stewardess);
            _dialogController.SetSoundManager(_soundManager);

            _chairController.SetIsTwoPlusChosen(true);
        }

        private void CallOnAwakes()
        {
            _substitutionAPIHandler.CallAwakableObjects();
        }

        /// <summary>
        /// Runs just before the move to the throw place in the second chain, so the character walks
        /// to the position the shelves controller reports. Returns zero delay.
        /// </summary>
        private float ExchangeDataBetweenControllers()
        {
            Vector3 p_positionToGoToThrowBag = _shelvesController.GetPositionToThrow();
            _characterController.SetPositionToGoToThrowBag(p_positionToGoToThrowBag);

            return 0f;
        }

        /// <summary>
        /// Writes the dialog type and the current passenger's ticket color into the shared
        /// _enumContainer, which every Play method overwrites before StartDialog. Returns zero, so
        /// the prompts start while the phrase is still playing.
        /// </summary>
        public float PlayFirstPhrase2()
        {
            ColorsEnum p_currentColor = _characterController.GetCurrentPassenger().GetColorOfTicket();
            _enumContainer.SetPassengerSeatingMiniGameEnum(DialogsPassengerSeatingMiniGameEnum.TAKE_YOUR_PLACE_IN_CABIN_SHORT);
            _enumContainer.SetColorOfTicket(p_currentColor);

            _dialogController.StartDialog(_enumContainer);
            return 0f;
        }

        /// <summary>
        /// The only phrase whose length is returned; Start uses it to time the first chain.
        /// </summary>
        public float PlayFirstPhrase1()
        {
            _enumContainer.SetPassengerSeatingMiniGameEnum(DialogsPassengerSeatingMiniGameEnum.TAKE_YOUR_PLACE_IN_CABIN_FULL);
            float allTimeOfDialog = _dialogController.StartDialog(_enumContainer);

            return allTimeOfDialog;
        }

        /// <summary>
        /// Returns zero, so the ticket fade and the walk begin as soon as the phrase starts.
        /// </summary>
        private float PlayTakeYorPlacePhrase()
        {
            _enumContainer.SetPassengerSeatingMiniGameEnum(DialogsPassengerSeatingMiniGameEnum.NOW_GO_TO_YOUR_SEAT);
            _dialogController.StartDialog(_enumContainer);
            return 0f;
        }

        /// <summary>
        /// Moves the main camera to x = 0 over one second while the closing dialog plays. The
        /// returned dialog time plus offset holds LoadNextLevel back until the dialog ends.
        /// </summary>
        private float PlayAllPassOnTheirPlaces()
        {
            Camera.main.transform.DOMoveX(0f, 1f, false);
            _enumContainer.SetPassengerSeatingMiniGameEnum(DialogsPassengerSeatingMiniGameEnum.ALL_PASSENGERS_ON_PLACES);
            return _dialogController.StartDialog(_enumContainer) + _offset.GetOffset();
        }

        private float StartShowPrompts()
        {
            float p_time = 0f;
            _promptsController.StartShowPromptsInLevel();
            return p_time;
        }

        /// <summary>
        /// Enables every chair tap element as the last link of the first chain.
        /// </summary>
        private float TurnOnClikElem()
        {
            float p_time = 0f;

            List<IClickItemInPassengersSeatingMiniGame> p_tapElements = _chairController.GetTapElements();
            for (int i = 0; i < p_tapElements.Count; i++)
            {
                p_tapElements[i].ChangeIsCanClik(true);
            }
            // After 0.05 s, calls ClickAutomatic on the current prompt if the current passenger's
            // type is in _passengersWithoutActions.
            DOVirtual.DelayedCall(0.05f, () =>
            {
                if(_passengersWithoutActions.Contains(_characterController.GetCurrentPassenger().GetPassType()))
                    _promptsController.GetCurrentPrompt().ClickAutomatic();
            });
            
            return p_time;
        }

        /// <summary>
        /// Disables every tap element. It opens the second and third chains, so no chair can be
        /// tapped while a passenger moves or the level ends.
        /// </summary>
        private float TurnOfClikElem()
        {
            float p_time = 0f;

            List<IClickItemInPassengersSeatingMiniGame> p_tapElements = _chairController.GetTapElements();
            for (int i = 0; i < p_tapElements.Count; i++)
            {
                p_tapElements[i].ChangeIsCanClik(false);
            }
            return p_time;
        }

        /// <summary>
        /// Hands the current passenger's ticket color to the tap and prompts controllers before the
        /// short phrase and the prompts start. The 0.02 s return is the wait before the next link.
        /// </summary>
        private float SetCurColorToTapControllerAndPromptsHandler()
        {
            float p_timeDelay = 0.02f;

            PassengerInPlane  p_currentPassenger = _characterController.GetCurrentPassenger();
            ColorsEnum p_colorOfCurrentPassenger= p_currentPassenger.GetColorOfTicket();

            _tapController.SetColor(p_colorOfCurrentPassenger);
            _promptsController.SetColorToShowPrompts(p_colorOfCurrentPassenger);

            return p_timeDelay;
        }
       
        /// <summary>
        /// Records progress in PlayerPrefs, where a missing key reads as 0. SCENES_GAMES_COMPLETE
        /// only rises: a stored 3 becomes 5, and a stored 7 stays 7. If the stored value then
        /// equals MinigamesLoader.CurrentGamesAmount, SCENES_AFTER_COMPLETE goes up by one before
        /// the switch to the map scene.
        /// </summary>
        private float LoadNextLevel()
        {
            int p_sceneOpen = PlayerPrefs.GetInt(_Telvivik.Airport3Parameters.SCENES_GAMES_COMPLETE);

            if (p_sceneOpen < _currentLvl)
            {
                PlayerPrefs.SetInt(_Telvivik.Airport3Parameters.SCENES_GAMES_COMPLETE, _currentLvl);
            }

#pragma warning disable CS0618 // Type or member is obsolete
            if (PlayerPrefs.GetInt(_Telvivik.Airport3Parameters.SCENES_GAMES_COMPLETE) == MinigamesLoader.CurrentGamesAmount)
#pragma warning restore CS0618 // Type or member is obsolete
            {
                int p_ScenesAfterCompl = PlayerPrefs.GetInt(_Telvivik.Airport3Parameters.SCENES_AFTER_COMPLETE);
                p_ScenesAfterCompl = p_ScenesAfterCompl + 1;
                PlayerPrefs.SetInt(_Telvivik.Airport3Parameters.SCENES_AFTER_COMPLETE, p_ScenesAfterCompl);
            }

            SceneLoader.Instance.SwitchToScene(Scenes.Map, SceneLoader.TransitionMethod.Default);

            return 2f;
        }

        public float StartChain()
        {
            float p_time = 0f;
            // Example starting from a counter of 0 with three passengers: Start raises it to 1;
            // after the first seat 1 ≠ 3 gives 2, after the second 2 ≠ 3 gives 3, and after the
            // third 3 = 3 starts the end chain. The 1 s Invoke gives the running coroutine time to
            // finish and reset the second chain.
            if (_counter.GetCounter() != _countOfCharacters)
            {
                _counter.Increment();
                Invoke(nameof(TriggerFirstChainAfterCharacteSeat), 1f);
            }
            else
            {
                Invoke(nameof(TriggerLastChainAfterCharacteSeat), 1f);
            }

            return p_time;
        }

        /// <summary>
        /// Reruns the first chain for the next passenger, selected by the int value of
        /// BEFORE_CHOSE; the method below does the same for END_OF_LEVEL.
        /// </summary>
        private void TriggerFirstChainAfterCharacteSeat()
        {
            PassengersInsidePlaneChainEnum p_nextChainContainer = PassengersInsidePlaneChainEnum.BEFORE_CHOSE;
            int p_chainIndex = (int)p_nextChainContainer;
            _chainOfFunct = _chainContainer[p_chainIndex];

            StartCoroutine(StartLevelActions());
        }

        private void TriggerLastChainAfterCharacteSeat()
        {
            PassengersInsidePlaneChainEnum p_nextChainContainer = PassengersInsidePlaneChainEnum.END_OF_LEVEL;
            int p_chainIndex = (int)p_nextChainContainer;
            _chainOfFunct = _chainContainer[p_chainIndex];

            StartCoroutine(StartLevelActions());
        }

        /// <summary>
        /// Registers every chair and each controller, passed through an as cast to IAwakable, with
        /// the handler that CallOnAwakes triggers from Awake.
        /// </summary>
        private void InitSubstAPIHandlerAndFillIt()
        {
            _substitutionAPIHandler = new SubstitutionUnityAPIHandler();

            List<Chair> p_chairs = _chairController.GetChairs();
            for (int i = 0; i < p_chairs.Count; i++)
            {
                _substitutionAPIHandler.RegistrateAwakableObject(p_chairs[i]);
            }
            
            _substitutionAPIHandler.RegistrateAwakableObject((_dialogController as IAwakable));
            _substitutionAPIHandler.RegistrateAwakableObject((_colorController as IAwakable));
            _substitutionAPIHandler.RegistrateAwakableObject((_tapController as IAwakable));
            _substitutionAPIHandler.RegistrateAwakableObject((_cloudController as IAwakable));
            _substitutionAPIHandler.RegistrateAwakableObject((_shelvesController as IAwakable));
            _substitutionAPIHandler.RegistrateAwakableObject((_promptsController as IAwakable));
            _substitutionAPIHandler.RegistrateAwakableObject((_characterController as IAwakable));
        }

        /// <summary>
        /// Creates a placeholder chain that Start replaces, the passenger counter, a 0.2 offset
        /// added to the closing dialog time, and the shared dialog enum container.
        /// </summary>
        private void InitUserTypesVariables()
        {
            _chainOfFunct = new InsidePlaneChain();
            _counter = new Counter();
            _offset = new Offset(0.2f);
            _enumContainer = new PassengersSeatingMiniGameDialogEnumContainer(DialogsPassengerSeatingMiniGameEnum.TAKE_YOUR_PLACE_IN_CABIN_FULL);
        }

        /// <summary>
        /// Gives each chair tap element a reference to the tap controller.
        /// </summary>
        private void SetTapControllerToTapElem()
        {
            List<IClickItemInPassengersSeatingMiniGame> p_tapElements = _chairController.GetTapElements();
            for (int i = 0; i < p_tapElements.Count; i++)
            {
                p_tapElements[i].SetTapMiniGameController(_tapController);
            }
        }

        /// <summary>
        /// Lets the color controller assign colors and rows, then passes one DataSalonContainer to
        /// the chair, character, shelves and prompts controllers. SetTapScriptsToChairs runs before
        /// the prompts controller reads the chairs' active elements.
        /// </summary>
        private void ColorAndRowsSetOperations()
        {
            _colorController.SetColorsAndRowToChairs();

            DataSalonContainer p_dataSalonContainer = _colorController.GetColorsAndRowsData();
            _chairController.SetSchairsProperties(p_dataSalonContainer);

            _chairController.SetTapScriptsToChairs();

            _characterController.SetCharactersToChairs(p_dataSalonContainer.GetRows(), p_dataSalonContainer.GetPositions());
            _characterController.SetColors(p_dataSalonContainer.GetColors());

            _shelvesController.SetShelvesColors(p_dataSalonContainer.GetColors());

            _promptsController.SetScriptsToPromptsClouds(_chairController.GetActiveElements());
            _promptsController.SetColorsToAllCloudsPrompts(p_dataSalonContainer.GetColors());
        }

        /// <summary>
        /// Maps three tap actions on the intermediary: NOT_YOUR_PLACE_DIALOG_ACTION to
        /// NotYourPlaceDialog, CAN_TAKE_PLACE_DIALOG_ACTION to SwitchChain, and STOP_PROMPTS to
        /// StopPrompts. The tap controller invokes them through the intermediary. One action
        /// container is reused and changed before each SetAction call.
        /// </summary>
        private void InitIntermidiateAndGetItToTapController()
        {
            PassengersSeatingMiniGameActionsEnumContainer p_actionts = new PassengersSeatingMiniGameActionsEnumContainer();
            _intermediary = new PassengersSeatingMiniGameIntermediary();

            p_actionts.SetDutyFreeActionsEnum(PassengersInsidePlaneActionsEnum.NOT_YOUR_PLACE_DIALOG_ACTION);
            _intermediary.SetAction(p_actionts, NotYourPlaceDialog);

            p_actionts.SetDutyFreeActionsEnum(PassengersInsidePlaneActionsEnum.CAN_TAKE_PLACE_DIALOG_ACTION);
            _intermediary.SetAction(p_actionts, SwitchChain);

            p_actionts.SetDutyFreeActionsEnum(PassengersInsidePlaneActionsEnum.STOP_PROMPTS);
            _intermediary.SetAction(p_actionts, StopPrompts);

            _tapController.SetIntermediaryIvoker(_intermediary);
        }

        /// <summary>
        /// Called in Awake, before Start adds the chains.
        /// </summary>
        private void InitCollectionsVariables()
        {
            _chainContainer = new List<AChainOfFunctions>();
        }

        /// <summary>
        /// Plays the not-your-place dialog without switching chains, so the tap elements stay
        /// enabled.
        /// </summary>
        private void NotYourPlaceDialog()
        {
            _enumContainer.SetPassengerSeatingMiniGameEnum(DialogsPassengerSeatingMiniGameEnum.NOT_YOUR_PLACE);
            _dialogController.StartDialog(_enumContainer);
        }

        /// <summary>
        /// Reached through the intermediary rather than as a chain link; starts the second chain in
        /// a new coroutine.
        /// </summary>
        private void SwitchChain()
        {
            PassengersInsidePlaneChainEnum p_nextChainContainer = PassengersInsidePlaneChainEnum.AFTER_CHOSE;
            int p_chainIndex = (int)p_nextChainContainer;
            _chainOfFunct = _chainContainer[p_chainIndex];

            StartCoroutine(StartLevelActions());
        }

        private void StopPrompts()
        {
            _promptsController.StopShowPromptsInLevel();
        }

        /// <summary>
        /// Runs one link, waits the seconds it returns, and repeats until the chain reports that
        /// all links are done. Resetting the chain afterwards lets the first chain run again for
        /// each passenger. Every chain built here is an InsidePlaneChain, so the cast holds.
        /// </summary>
        protected IEnumerator StartLevelActions()
        {
            while (!_chainOfFunct.IsAllLinksOfChainExecuted())
            {
                float p_time = _chainOfFunct.ExecuteLinkOfChainAndPrepareNextLink();
                yield return new WaitForSeconds(p_time);
            }

            (_chainOfFunct as InsidePlaneChain).SetLinkOfChainToStart();
        }

        /// <summary>
        /// Exports each character's name together with the color at the same index. The colors
        /// array needs at least as many entries as there are characters, or the indexer throws
        /// IndexOutOfRangeException. The result is serialized into the memory that
        /// ExtractInputBetweenScenesParams cleared.
        /// </summary>
        private void SaveExportParams()
        {
            List<ACharacter> p_characters = _characterController.GetCharacters();
            ColorsEnum[] p_colors = _colorController.GetColorsAndRowsData().GetColors();

            List<string> p_Names = new List<string>();
            List<ColorsEnum> p_exportColors = new List<ColorsEnum>();

            for (int i = 0; i < p_characters.Count; i++)
            {
                p_Names.Add(p_characters[i].name);
                p_exportColors.Add(p_colors[i]);
            }

            _parametrs.SetNames(p_Names);
            _parametrs.SetColors(p_exportColors);

            _parametersBetweenScenesManager.SerializeInMemory(_parametrs);
        }

        /// <summary>
        /// Disposes the handler that holds the registered awakable objects.
        /// </summary>
        private void OnDestroy()
        {
            (_substitutionAPIHandler as IDisposable).Dispose();
        }
    }
}
