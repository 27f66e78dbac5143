/*
 * Runs the fasten-belts mini game from scene load to the switch back to the map. Awake reads the
 * parameters carried over from the previous scene and builds the intermediary. It then hands data
 * and the intermediary to the character, seating, dialog, units and tap controllers. Start fills
 * the seats, pre-fastens some passengers and runs a timed chain of stewardess lines that ends by
 * showing the belt buttons. Later clicks reach back into this class through the three actions
 * registered on the intermediary, and the all-fastened action loads the next scene.
 */
using UnityEngine;
using System.Collections;
using AirportNew.AirportEnums;
using System.Collections.Generic;
using AirportNew.ParametersBetweenScenesManager;
using AirportNew.SoundManager;
using FenveFen;
using Assets.Game._Airport_New.Scripts._Telvivik;
using AirportNew.TypeOfActionsEnumContainer;
using AirportNew.CommonInterfaces;
using AirportNew.TypeOfDialogEnumContainer.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame;
using AirportNew.CommonAbstractClasses;
using Zenject;
using AirportNew.Character;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;


namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    /// <summary>
    /// The controller which is control and coordinate of
    /// all is happening in the "Fasten belts" mini game.
    /// </summary>
    public class SM_FB_LevelController :  ABaseLevelController,
                                          I_SM_FB_LevelController
    {
        /// <summary>
        /// Holds the opening sequence. Each added function returns a delay in seconds, and
        /// StartLevelActions waits that long between links.
        /// </summary>
        private AChainOfFunctions _chainOfFunct;
        /// <summary>
        /// One container is shared by every dialog request here, so setting the enum and calling
        /// StartDialog must stay together.
        /// </summary>
        private SM_FB_DialogEnumContainer _dialogEnumContainer;
        /// <summary>
        /// Set by ExtractInputBetweenScenesParams. InitVariables and DataTransferToControllers read
        /// it, so it must be filled before they run.
        /// </summary>
        private ParamsBetween_PassSeat_And_SecMeas _parametrs;
        private SM_FB_Intermediary _intermediary;
        private bool _isTwoPlusChosen;
        /// <summary>
        /// Becomes true only in ActionIntermediaryAllPassengersAreFasten. After that, StewardessTip
        /// stops repeating its reminder.
        /// </summary>
        private bool _isAllPassengersFasten;
        /// <summary>
        /// The progress value written to PlayerPrefs on completion. LoadNextLevel only ever raises
        /// the stored value to it.
        /// </summary>
        private int _currentLvl = 6;

        I_SM_FB_DialogControllerInitData _dialogControllerInitData;
        I_SM_FB_TapControllerInitData _tapControllerInitData;
        I_SM_FB_CharacterControllerExportParams _characterControllerExportParams;
        I_SM_FB_SeatingsControllerExportParams _seatingsControllerExportParams;

        ISoundManager _soundManager;
        IDialogController _dialogController;
        I_SM_FB_CharacterController _characterController;
        I_SM_FB_CharacterControllerGettersSetters _characterControllerGettersSetters;
        I_SM_FB_SeatingsController _seatingsController;
        I_SM_FB_SeatingsControllerGettersSetters _seatingsControllerGettersSetters;
        I_SM_FB_UnitsController _unitsController;
        I_SM_FB_UnitsControllerInitData _unitsControllerInitData;
        I_SM_FB_TapController _tapController;
        I_SM_FB_TapControllerGettersSetters _tapControllerGettersSetters;



        /// <summary>
        /// The Zenject constructor.
        /// </summary>
        /// <param name="dialogControllerInitData">Init data for dialog controller.</param>
        /// <param name="tapControllerInitData">Init data for TapController.</param>
        [Inject]
        public void Constructor( I_SM_FB_DialogControllerInitData dialogControllerInitData,
                                 I_SM_FB_TapControllerInitData tapControllerInitData,
                                 I_SM_FB_CharacterControllerExportParams characterControllerExportParams,
                                 I_SM_FB_SeatingsControllerExportParams seatingsControllerExportParams,
                                 
                                 IDialogController dialogController,
                                 ISoundManager soundManager,
                                 IParametersBetweenScenesManager parametersBetweenScenesManager,
                                 I_SM_FB_CharacterController characterController,
                                 I_SM_FB_CharacterControllerGettersSetters characterControllerGettersSetters,
                                 I_SM_FB_SeatingsController seatingsController,
                                 I_SM_FB_SeatingsControllerGettersSetters seatingsControllerGettersSetters,
                                 I_SM_FB_UnitsController unitsController,
                                 I_SM_FB_UnitsControllerInitData unitsControllerInitData,
                                 I_SM_FB_TapController tapController,
                                 I_SM_FB_TapControllerGettersSetters tapControllerGettersSetters )
        {
            // Awake uses these fields straight away, starting with _soundManager, so injection has
            // to happen before Awake runs.
            _dialogControllerInitData = dialogControllerInitData;

            _tapControllerInitData = tapControllerInitData;

            _characterControllerExportParams = characterControllerExportParams;

            _seatingsControllerExportParams = seatingsControllerExportParams;
            
            _dialogController = dialogController;

            _soundManager = soundManager;

            _parametersBetweenScenesManager = parametersBetweenScenesManager;

            _characterController = characterController;

            _characterControllerGettersSetters = characterControllerGettersSetters;

            _seatingsController = seatingsController;

            _seatingsControllerGettersSetters = seatingsControllerGettersSetters;

            _unitsController = unitsController;

            _unitsControllerInitData = unitsControllerInitData;

            _tapController = tapController;

            _tapControllerGettersSetters = tapControllerGettersSetters;
        }



        void Awake()
        {
            // First of all we should load resources
            // for sound manager, because after it all ISound components,
            // will be able to be use sound items after
            // their request to GetSoundItem method.
            _soundManager.LoadSoundResources();

            // Must come before InitVariables and DataTransferToControllers, because both read
            // _parametrs.
            ExtractInputBetweenScenesParams();
            InitVariables();
            // Must come before DataTransferToControllers. Otherwise the units and tap controllers
            // would be given a null _intermediary.
            InitIntermidiary();
            DataTransferToControllers();
        }



        void Start()
        {
            // Start relies on every controller being ready from Awake, including the colors and
            // names already passed to them.
            AssertVariables();

            FillSeatingsWithPassengers();
            FillSeatingsBacksWithColor();

            // The units controller fastens a random subset through the intermediary and counts
            // them, so the counter starts above zero.
            SetSomePassengersAsFasten();

            AddFunctionsToChain();

            // The chain is filled just above, so the coroutine starts with every link in place.
            StartCoroutine(StartLevelActions());
        }



        private void AssertVariables()
        {

        }



        /// <summary>
        /// The same index selects both the passenger and the seat animator, so the two lists must
        /// keep matching order.
        /// </summary>
        public void FastenBeltOnPassenger(int indexOfPassenger)
        {
            _characterController.SetPassengerAnimationToFasten(indexOfPassenger);

            _seatingsController.SetSeatingAnimationToFasten(indexOfPassenger);
        }



        /// <summary>
        /// The action is invoked in case if passenger is already fasten.
        /// </summary>
        private void ActionIntermediaryThisPassengerIsAlreadyFasten()
        {
            // Skipping while any voice plays stops rapid taps from piling up repeated dialogs.
            if (_soundManager.IsPlayingVoice())
                return;

            _dialogEnumContainer.SetDialogEnum(SM_FB_DialogsEnum.THIS_PASSENGER_IS_ALREADY_FASTEN);
            _dialogController.StartDialog(_dialogEnumContainer);
        }



        /// <summary>
        /// Increment counter of fasten units. Possible counts: [0, 8]
        /// </summary>
        private void ActionIntemediaryIncrementCounterOfFastenUnits()
        {
            // Reached on each player click on an unfastened button. The units controller may in
            // turn fire ALL_PASSENGERS_ARE_FASTEN from inside this call.
            _unitsController.IncrementCounterOfFastenUnits();
        }



        /// <summary>
        /// All passengers are fasten.
        /// </summary>
        private void ActionIntermediaryAllPassengersAreFasten()
        {
            Debug.Log("ALL PASSENGERS ARE FASTEN !!!");

            // Set first so the repeating tip coroutine falls silent from its next tick.
            _isAllPassengersFasten = true;

            // Hiding the buttons also disables their colliders in the tap controller, so no more
            // clicks arrive while the final dialog plays.
            _tapController.HideBeltButtons();
            // The dialog's length becomes the wait before the scene switch, so the line plays to
            // the end.
            float timeDelay = StewardessSayOurPlaneIsReadyToFlight();

            StartCoroutine(LoadNextLevel(timeDelay));
        }



        private void InitIntermidiary()
        {
            // The intermediary's constructor taking only a controller starts with an empty
            // dictionary, filled by the three SetAction calls below.
            _intermediary = new SM_FB_Intermediary(this);

            // SetAction reads the enum at once, so the one container can be reused for each
            // registration. Registering the same enum twice would throw, because the dictionary
            // uses Add.
            var liveDataContainer = new SM_FB_ActionsEnumContainer();

            liveDataContainer.SetActionEnum(SM_FB_ActionsEnum
                .STEWARDESS_DIALOG_THIS_PASSENGER_IS_ALREADY_FASTEN);

            _intermediary.SetAction(liveDataContainer,
                ActionIntermediaryThisPassengerIsAlreadyFasten);

            liveDataContainer.SetActionEnum(SM_FB_ActionsEnum
                .INCREMENT_COUNTER_OF_FASTEN_UNITS);

            _intermediary.SetAction(liveDataContainer,
                ActionIntemediaryIncrementCounterOfFastenUnits);

            liveDataContainer.SetActionEnum(SM_FB_ActionsEnum
                .ALL_PASSENGERS_ARE_FASTEN);

            _intermediary.SetAction(liveDataContainer,
                ActionIntermediaryAllPassengersAreFasten);
        }



        /// <summary>
        /// Every controller must be given its data here, in Awake, before Start asks it to fill
        /// seats, colors or units.
        /// </summary>
        private void DataTransferToControllers()
        {
            _characterControllerExportParams.SetNamesOfPassengersExport(_parametrs.GetNames());
            _seatingsControllerExportParams.SetColorsEnumsExport(_parametrs.GetColors());
            _dialogControllerInitData.InitSoundManager(_soundManager);
            // The stewardess character comes from the character controller, so the dialog
            // controller can drive her animations.
            _dialogControllerInitData.InitStewardess(_characterControllerGettersSetters.GetStewardess());

            // Hands over the tap controller's own list object. Indices used by the units
            // controller therefore refer to the same buttons the tap controller shows and hides.
            _unitsControllerInitData.InitBeltsButtons(_tapControllerGettersSetters.GetBeltButtons());

            // Each button gets its tap controller here, so a click on it can reach
            // OnClickOnUnfastenButton or OnClickOnFastenButton.
            InitDataToBeltButtons();

            _unitsControllerInitData.InitIntermediary(_intermediary);

            _tapControllerInitData.InitIntermediary(_intermediary);
        }



        private void InitDataToBeltButtons()
        {
            var beltButtons = _tapControllerGettersSetters.GetBeltButtons();

            for (int i = 0; i < beltButtons.Count; i++)
            {
                // Every belt button object must carry a component implementing
                // I_SM_FB_BeltButtonInitData, or the next line fails.
                var beltButtonInitData = beltButtons[i].GetComponent<I_SM_FB_BeltButtonInitData>();

                beltButtonInitData.InitTapController(_tapController);
            }
        }



        private void InitVariables()
        {
            _isTwoPlusChosen = _parametrs.IsTwoPlusChosen();

            // The chain starts empty; links are added in AddFunctionsToChain during Start.
            _chainOfFunct = new InsidePlaneChain();

            _dialogEnumContainer = new SM_FB_DialogEnumContainer();
        }



        protected override void ExtractInputBetweenScenesParams()
        {
            var abstractParams =
                _parametersBetweenScenesManager.DeSerializeFromMemory();

            // An explicit cast, so it throws if the deserialized parameters are of a different
            // type.
            _parametrs = (ParamsBetween_PassSeat_And_SecMeas)
                            abstractParams;
        }



        private void FillSeatingsWithPassengers()
        {
            _characterController.FillSeatings();
        }



        /// <summary>
        /// Fill all seatings colors. They could be red or green.
        /// </summary>
        private void FillSeatingsBacksWithColor()
        {
            _seatingsController.FillSeatingsBacksWithColor();
        }



        /// <summary>
        /// Set some passengers as fasten.
        /// </summary>
        private void SetSomePassengersAsFasten()
        {
            _unitsController.SetRandomUnitsAsFasten();
        }



        /// <summary>
        /// Gives the scene two seconds before the stewardess starts speaking.
        /// </summary>
        private float WaitAfterSceneIsLoad()
        {
            return 2.0f;
        }



        /// <summary>
        /// Stewardess say, that not all passengers are fasten.
        /// </summary>
        private float StewardessSayNotAllPassengersAreFasten()
        {
            _dialogEnumContainer
                .SetDialogEnum(SM_FB_DialogsEnum.NOT_ALL_PASSENGERS_FASTEN_THE_BELTS);

            float timeDelay = _dialogController
                .StartDialog(_dialogEnumContainer);

            // The extra second adds a pause after the line before the next link runs.
            return timeDelay + 1.0f;
        }



        /// <summary>
        /// Stewardess say, that she will help passengers who are not fasten.
        /// </summary>
        private float StewardessSayLetsFastenPassengersWhoDontDoThis()
        {
            _dialogEnumContainer
                .SetDialogEnum(SM_FB_DialogsEnum.LETS_FASTEN_PASSENGERS_WHO_DONT_DO_THIS);

            float timeDelay = _dialogController
                .StartDialog(_dialogEnumContainer);

            return timeDelay + 1.0f;
        }



        /// <summary>
        /// Show buttons after stewardess has speaked.
        /// </summary>
        private float ShowBeltButtonsAfterStewardessHasSpeaked()
        {
            // The 2-second return is the pause between the buttons appearing and the reminder loop
            // starting.
            _tapController.ShowBeltButtons();

            return 2.0f;
        }



        private float StewardessSayLetsTipRepeating()
        {
            // Starts a reminder that repeats every 10 seconds. It runs beside the chain and keeps
            // going after the chain has finished.
            StartCoroutine(StewardessTip(10));

            return 2.0f;
        }



        /// <summary>
        /// Stewardess reminder, that passengers should
        /// has been fasten.
        /// </summary>
        private IEnumerator StewardessTip(float timeDelay)
        {
            // The loop never exits. After completion, only the _isAllPassengersFasten check keeps
            // it quiet until the scene is switched.
            while(true)
            {
                yield return new WaitForSeconds(timeDelay);

                // The reminder is skipped on any tick where a voice is already playing, so it
                // never talks over another line.
                if (_isAllPassengersFasten == false
                       && _soundManager.IsPlayingVoice() == false)
                {
                    _dialogEnumContainer
                        .SetDialogEnum(SM_FB_DialogsEnum.CLICK_RED_BUTTONS);

                    _dialogController.StartDialog(_dialogEnumContainer);
                }
            }
        }



        /// <summary>
        /// Delays in seconds: 2, then each of the two dialogs plus 1, then 2 after showing the
        /// buttons, then 2 after starting the reminder.
        /// </summary>
        private void AddFunctionsToChain()
        {
            _chainOfFunct.AddFunction(WaitAfterSceneIsLoad);
            _chainOfFunct.AddFunction(StewardessSayNotAllPassengersAreFasten);
            _chainOfFunct.AddFunction(StewardessSayLetsFastenPassengersWhoDontDoThis);
            _chainOfFunct.AddFunction(ShowBeltButtonsAfterStewardessHasSpeaked);
            _chainOfFunct.AddFunction(StewardessSayLetsTipRepeating);
        }



        /// <summary>
        /// Start inside plane level sequence of actions.
        /// </summary>
        protected IEnumerator StartLevelActions()
        {
            float time = 0f;

            // Each pass runs one link and then waits for the time it returned.
            while(_chainOfFunct.IsAllLinksOfChainExecuted() == false)
            {
                time = _chainOfFunct.ExecuteLinkOfChainAndPrepareNextLink();
                yield return new WaitForSeconds(time);
            }
        }



        /// <summary>
        /// The dialog in which stewardess say to passenger that
        /// our plane is ready to flight.
        /// </summary>
        private float StewardessSayOurPlaneIsReadyToFlight()
        {
            // Unlike the opening lines, no extra second is added, so the scene switch follows
            // right after the clip.
            _dialogEnumContainer.SetDialogEnum(SM_FB_DialogsEnum.OUR_PLANE_IS_READY_TO_FLIGHT);

            var timeToDelay = _dialogController.StartDialog(_dialogEnumContainer);

            return timeToDelay;
        }



        private IEnumerator LoadNextLevel(float timeDelay)
        {
            // The delay is the length of the ready-to-fly dialog, passed in from
            // ActionIntermediaryAllPassengersAreFasten.
            yield return new WaitForSeconds(timeDelay);

            Debug.Log("---> LOAD NEXT LEVEL !");

            // Hands on as the seating level before it does: the progress raised to this level, then the map.
            if (PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE) < _currentLvl)
                PlayerPrefs.SetInt(Airport3Parameters.SCENES_GAMES_COMPLETE, _currentLvl);

            // Checks the value after the possible raise. For example, a stored 4 becomes 6, and if
            // CurrentGamesAmount is also 6, SCENES_AFTER_COMPLETE goes up by one.
            if (PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE) == MinigamesLoader.CurrentGamesAmount)
                PlayerPrefs.SetInt(Airport3Parameters.SCENES_AFTER_COMPLETE, PlayerPrefs.GetInt(Airport3Parameters.SCENES_AFTER_COMPLETE) + 1);

            // Leaves for the map on every completion, whatever the progress values are.
            SceneLoader.Instance.SwitchToScene(Scenes.Map, SceneLoader.TransitionMethod.Default);
        }
    }
}
