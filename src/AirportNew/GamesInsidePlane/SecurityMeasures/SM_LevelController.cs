/*
 * Runs the cabin scene around the security-measures TV clip in one of two passes, chosen by a
 * PlayerPrefs flag. On the first pass a chain of timed steps waits, lowers the TV, zooms the
 * camera onto it and switches to the clip scene. On the next pass the scene starts zoomed in,
 * zooms out, raises the TV, plays a stewardess line and loads the fasten-belts mini-game. Awake
 * reads the flag and hands data to the other controllers, Start seats passengers and runs the
 * chain in a coroutine, and OnDestroy flips the flag so the passes alternate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.SceneManagement;

using AirportNew.AirportEnums;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using AirportNew.GamesInsidePlane.SecurityMeasures;
using AirportNew.ParametersBetweenScenesManager;
using AirportNew.SoundManager;
using AirportNew.TypeOfDialogEnumContainer.GamesInsidePlane.SecurityMeasures;

using Assets.Game._Airport_New.Scripts._Telvivik;

using DG.Tweening;

using FenveFen;

using Zenject;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public class SM_LevelController : ABaseLevelController
    {
        #region VARIABLES
        private Camera _cameraMain;
        private Transform _tv;
        private AChainOfFunctions _chainOfFunct;
        private SM_DialogEnumContainer _enumContainer;
        private bool _isTwoPlusChosen;
        //Was this scene entered second time to show all events once again
        private bool _isSceneEnteredSecondTime;
        #endregion

        #region INTERFACE REFERENCES
        private I_SM_DialogControllerInitData     _dialogControllerInitData;
        private I_SM_SalonControllerInitData         _salonControllerInitData;
        private I_SM_CharacterControllerExportParams    _characterControllerExportParams;
        private I_SM_SeatingsControllerExportParams   _seatingsControllerExportParams;
        private IDialogController                          _dialogController;
        private I_SM_CharacterController     _characterController;
        private I_SM_CharacterControllerGettersSetters _characterControllerGettersSetters;
        private I_SM_SeatingsController       _seatingsController;
        private I_SM_SalonControllerGettersSetters    _salonControllerGettersSetters;
        #endregion

        #region PUBLIC VARIABLES
        /// <summary>
        /// Target of the passengers' EyesAdjuster while the TV is raised; see
        /// SetPassengersAdjusters.
        /// </summary>
        public Transform Stewardess;
        #endregion

        #region UNITY INSPECTOR VARIABLES
        /// <summary>
        /// SitDownPassengers matches each entry by passenger type to the cross-scene data. The
        /// count of this list also sets how many data entries are expected.
        /// </summary>
        [SerializeField] private List<MyPassangerBase> _pessengers = new List<MyPassangerBase>();
        /// <summary>
        /// Looked up by id in SitDownPassengers; when several chairs share an id, the last one
        /// wins.
        /// </summary>
        [SerializeField] private List<MyChair>         _chairs = new List<MyChair>();
        #endregion

        #region UNITY METHODS
        /// <summary>
        /// Zenject calls this injection method with the bound controllers. Awake uses these
        /// references, so injection has to happen before Awake runs.
        /// </summary>
        [Inject]
        public void Constructor(I_SM_DialogControllerInitData dialogControllerInitData, I_SM_SalonControllerInitData salonControllerInitData,
            I_SM_CharacterControllerExportParams characterControllerExportParams, I_SM_SeatingsControllerExportParams seatingsControllerExportParams,
            ISoundManager soundManager, IDialogController dialogController, IParametersBetweenScenesManager parametersBetweenScenesManager, 
            I_SM_CharacterController characterController, I_SM_CharacterControllerGettersSetters characterControllerGettersSetters, 
            I_SM_SeatingsController seatingsController, I_SM_SalonControllerGettersSetters salonControllerGettersSetters)
        {
            _dialogControllerInitData = dialogControllerInitData;
            _salonControllerInitData = salonControllerInitData;
            _characterControllerExportParams = characterControllerExportParams;
            _seatingsControllerExportParams = seatingsControllerExportParams;
            _soundManager = soundManager;
            _dialogController = dialogController;
            _parametersBetweenScenesManager = parametersBetweenScenesManager;
            _characterController = characterController;
            _characterControllerGettersSetters = characterControllerGettersSetters;
            _seatingsController = seatingsController;
            _salonControllerGettersSetters = salonControllerGettersSetters;
        }

        private void Awake()
        {
            _soundManager.LoadSoundResources();
            ExtractInputBetweenScenesParams();
            // Must run in Awake: SM_SalonController places the camera and TV in its own Start,
            // using the flag passed here.
            DataTransferToControllers();
            InitUserTypesVariables();
        }

        private void Start()
        {
            Airport3Parameters.SetBackMusic(0.5f);
            FillSeatingsWithPassengers();
            FillSeatingsBacksWithColor();
            AddFunctionsToChainFirst();
            AddFunctionsToChainSecond();
            // StartCoroutine runs the first chain step at once. On a second entry this snaps the
            // camera and TV into place before the passenger code below runs.
            StartCoroutine(StartLevelActions());
            SitDownPassengers();
            // A value of true turns the passengers' eyes to the stewardess; false turns them to
            // the TV.
            SetPassengersAdjusters(_isSceneEnteredSecondTime);
        }

        private void OnDestroy()
        {
            // The flag flips on leaving: 0 becomes 1 and 1 becomes 0. Example: a first visit reads
            // 0, shows the TV and leaves for the clip scene, writing 1. The next visit reads 1,
            // takes the second pass and writes 0, so a later visit starts over.
            if(!_isSceneEnteredSecondTime)
                PlayerPrefs.SetInt(Airport3Parameters.SM_SCENE_ENTERED_SECOND_TIME, 1);
            //If this scene was entered second time then should enable again flag
            if(_isSceneEnteredSecondTime)
                PlayerPrefs.SetInt(Airport3Parameters.SM_SCENE_ENTERED_SECOND_TIME, 0);
        }
        #endregion

        #region OVERRIDE METHODS
        protected override void ExtractInputBetweenScenesParams()
        {
            _isTwoPlusChosen = true;
            // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install takes the
            // first-entry pass.
            int intValue = PlayerPrefs.GetInt(Airport3Parameters.SM_SCENE_ENTERED_SECOND_TIME);
            _isSceneEnteredSecondTime = intValue == 0 ? false : true;
        }
        #endregion

        #region PRIVATE METHODS
        private void DataTransferToControllers()
        {
            _dialogControllerInitData.InitSoundManager(_soundManager);
            _dialogControllerInitData.InitStewardess(_characterControllerGettersSetters.GetStewardess());
            _salonControllerInitData.InitIsSceneEnteredSecondTime(_isSceneEnteredSecondTime);
        }

        private void SitDownPassengers()
        {
            // When the stored cross-scene data has fewer entries than there are passengers, it is
            // replaced by a default built from each index i and the color (ColorsEnum)i.
            if(CroossSceneData.GetData().Count < _pessengers.Count)
            {
                CroossSceneData.Clear();
                for(int i = 0; i < _pessengers.Count;i++)
                {
                    CroossSceneData.AddData(new Data(i, (ColorsEnum)i));
                }
            }
                
            var tempList = CroossSceneData.GetData();
            foreach(var item in tempList)
            {
                print("item => " + item.passanger.ToString());
                // First throws if no passenger has the stored type, and Last throws if no chair
                // has the stored id.
                var passanger = _pessengers.First(pas => pas.GetPassangerType() == item.passanger);
                var chair = _chairs.Where(ch => ch.id == item.id).Last();

                chair.SetColor(item.color);
                passanger.SetChair(chair);

                passanger.SetLayer();
                passanger.SetParent(false);
            }
        }

        private void InitUserTypesVariables()
        {
            _cameraMain = _salonControllerGettersSetters.GetCameraMain();
            _tv = _salonControllerGettersSetters.GetTV();
            _chainOfFunct = new InsidePlaneChain();
            _enumContainer = new SM_DialogEnumContainer();
        }

        private void FillSeatingsWithPassengers()
        {
            _characterController.FillSeatings();
        }

        private void FillSeatingsBacksWithColor()
        {
            _seatingsController.FillSeatingsBacksWithColor();
        }

        /// <summary>
        /// First step of the first pass: it changes nothing and holds the chain for 1 second after
        /// load.
        /// </summary>
        private float WaitAfterSceneLoad()
        {
            float time = 1f;
            return time;
        }

        /// <summary>
        /// Moves the TV down from its start height of 7 to y 2.55 over 2 seconds and turns the
        /// passengers' eyes to it; the chain waits the same 2 seconds.
        /// </summary>
        private float ShowTV()
        {
            float tm2tvTime = 2f;
            _tv.DOMoveY(2.55f, tm2tvTime);
            SetPassengersAdjusters(false);
            return tm2tvTime;
        }

        /// <summary>
        /// Returns the handler's delay, so the chain waits out the 2-second zoom before switching
        /// scenes.
        /// </summary>
        private float SetCameraZoomOnTV()
        {
            SM_CameraZoomOnTVHandler cameraZoomOnTVHandler = new SM_CameraZoomOnTVHandler(_cameraMain);
            cameraZoomOnTVHandler.MakeTransition();
            float time = cameraZoomOnTVHandler.GetTimeToDelay();
            return time;
        }

        /// <summary>
        /// Last step of the first pass. The 1 second returned is the chain's wait after asking
        /// SceneLoader to switch to the clip scene.
        /// </summary>
        private float LoadClipAboutSecurityMeasures()
        {
            SceneLoader.Instance.SwitchToScene(Scenes.SecurityMeasuresTvClip);
            return 1f;
        }

        /// <summary>
        /// Adds steps only on a first pass; AddFunctionsToChainSecond adds the other set under the
        /// opposite condition, so the chain holds one set or the other.
        /// </summary>
        private void AddFunctionsToChainFirst()
        {
            if(!_isSceneEnteredSecondTime)
            {
                _chainOfFunct.AddFunction(WaitAfterSceneLoad);
                _chainOfFunct.AddFunction(ShowTV);
                _chainOfFunct.AddFunction(SetCameraZoomOnTV);
                _chainOfFunct.AddFunction(LoadClipAboutSecurityMeasures);
            }
        }

        /// <summary>
        /// First step of the second pass. It snaps the camera to the zoomed-in end state of
        /// SM_CameraZoomOnTVHandler and the TV to its lowered height, so the zoom-out starts from
        /// the view the first pass left. It then waits 1 second.
        /// </summary>
        private float SetCameraAndTVPosition()
        {
            _cameraMain.transform.position = new Vector3(0f, 1.85f, -10f);
            _cameraMain.orthographicSize = 2.65f;
            _tv.position = new Vector2(0f, 2.55f);
            return 1f;
        }

        private float SetCameraZoomOutTV()
        {
            SM_CameraZoomOutTVHandler cameraZoomOutTVHandler = new SM_CameraZoomOutTVHandler(_cameraMain);
            cameraZoomOutTVHandler.MakeTransition();
            float time = cameraZoomOutTVHandler.GetTimeToDelay();
            return time;
        }

        /// <summary>
        /// Raises the TV back to y 7, its first-entry start height, and turns the passengers' eyes
        /// to the stewardess.
        /// </summary>
        private float HideTV()
        {
            float tm2tvTime = 2f;
            _tv.DOMoveY(7f, tm2tvTime);
            SetPassengersAdjusters(true);
            return tm2tvTime;
        }

        /// <summary>
        /// The extra second is a pause after the line ends: a dialog of 3 seconds makes the chain
        /// wait 4 seconds before LoadNextLevel.
        /// </summary>
        private float StewardessSayCloseYourBeltsOurPlaneGoOnRunway()
        {
            _enumContainer.SetSecurityMeasuresDialogEnum(AirportEnums.SecurityMeasuresEnum.SM_DialogsEnum.CLOSE_BELTS_OUR_PLANE_GO_ON_RUNWAY);
            float time = _dialogController.StartDialog(_enumContainer);
            return time + 1f;
        }

        private float LoadNextLevel()
        {
            SceneLoader.Instance.SwitchToScene(Scenes.SecurityMeasuresFastenBeltsMiniGame, SceneLoader.TransitionMethod.Default
                                                    , -1, LoadSceneMode.Single);
            return 2f;
        }

        private void AddFunctionsToChainSecond()
        {
            if(_isSceneEnteredSecondTime)
            {
                _chainOfFunct.AddFunction(SetCameraAndTVPosition);
                _chainOfFunct.AddFunction(SetCameraZoomOutTV);
                _chainOfFunct.AddFunction(HideTV);
                _chainOfFunct.AddFunction(StewardessSayCloseYourBeltsOurPlaneGoOnRunway);
                _chainOfFunct.AddFunction(LoadNextLevel);
            }
        }
        #endregion

        #region CO-ROUTINES
        /// <summary>
        /// Runs each chain step in turn and waits the seconds it returns before the next one. The
        /// loop ends once the chain reports that all steps have executed.
        /// </summary>
        protected IEnumerator StartLevelActions()
        {
            float time = 0f;
            while(!_chainOfFunct.IsAllLinksOfChainExecuted())
            {
                time = _chainOfFunct.ExecuteLinkOfChainAndPrepareNextLink();
                yield return new WaitForSeconds(time);
            }
        }
        #endregion


        #region PRIVATE PASSENGERS METHODS
        /// <summary>
        /// Every passenger needs an EyesAdjuster component; otherwise GetComponent gives null and
        /// SetTarget throws.
        /// </summary>
        private void SetPassengersAdjusters(bool firstEnter)
        {
            Transform tempTarget = firstEnter ? Stewardess : _tv;

            for(int i = 0; i < _pessengers.Count; i++)
            {
                var adjuster = _pessengers[i].gameObject.GetComponent<EyesAdjuster>();
                adjuster.SetTarget(tempTarget);
            }
        }
        #endregion
    }
}
