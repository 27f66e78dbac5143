/*
 * Runs the scene that follows a duty free purchase. Zenject injects its collaborators; Awake
 * builds a chain of float-returning steps and prepares the dialog and plane; Start begins the
 * animations, the plane flight and the clouds, then starts the inherited StartLevelActions
 * coroutine. The chain plays the final dialog, walks Peppa, George, Mama and Papa out, records
 * progress in PlayerPrefs and switches to the map scene. Parameters from the previous scene are
 * read once in Awake, and a new set carrying only the two-plus flag is saved when the object is
 * destroyed.
 */
using AirportNew.CommonForDutyFreeAbstractClasses;
using AirportNew.DutyFreeMiniGame;
using AirportNew.GamesInsidePlane.SecurityMeasures;
using AirportNew.ParametersBetweenScenesManager;
using AirportNew.PrimitiveTypesInWrappers.Airport;
using AirportNew.SoundManager;
using AirportNew.TypeOfDialogEnumContainer;
using Assets.Game._Airport_New.Scripts.Telvivik;
using Assets.Game._Airport_New.Scripts._Telvivik;
using FenveFen;
using UnityEngine;
using Zenject;
using AirportNew.DutyFreeGoToShop;
using AirportNew.CommonInterfaces;
using AirportNew.AirportEnums;
using DialogsDutyFreeEnum = AirportNew.AirportEnums.DialogsDutyFreeEnum;
using AirportNew.Character;

namespace AirportNew.DutyFreeCharacterBoughtItem
{
    public class DutyFreeCharacterBoughtItemLevelController : ADutyFreeLevelController
    {
        private ICloudController _cloudController;
        private ICharacterController _characterController;
        private IPlaneController _planeController;
        private ParametrsBetweenDutyFreeAndDutyFreeMiniGame _parametrs;

        /// <summary>
        /// Progress value written to PlayerPrefs when this scene finishes.
        /// </summary>
        private int _currentLvl = 4;

        [Inject]
        public void Constructor(ISoundManager soundManager, IDialogController dialogController, ILoadLevelController loadLevelController,ICloudController cloudController,IParametersBetweenScenesManager parametersBetweenScenesManager, ICharacterController characterController,IPlaneController planeController)
        {
            _soundManager = soundManager;
            _dialogController = dialogController;
            _loadLevelController = loadLevelController;
            _cloudController = cloudController;
            _parametersBetweenScenesManager = parametersBetweenScenesManager;
            _characterController =characterController;
            _planeController = planeController;
        }

        /// <summary>
        /// Order matters here: the sound manager is handed to the dialog controller and Peppa is
        /// passed in before any dialog can start, and the plane gets its flight time here so that
        /// MakeActions in Start uses it.
        /// </summary>
        private void Awake()
        {
            InitChainAndAddedFuctionsInIt();
            ExtractInputBetweenScenesParams();
            _soundManager.LoadSoundResources();
            _dialogController.SetSoundManager(_soundManager);
            ACharacter peppa = _characterController.GetCharacter(DialogsDutyFreeEnum.FamilyEnum.PEPPA);
            (_dialogController as DutyFreeCharacterBoughtItemDialogController).SetPeppa(peppa);
            SetLengtOfPhrasesToPlaneController();
        }

        private void Start()
        {
            (_characterController as DutyFreeCharacterBoughtItemCharactersController).AsyncCharactersAnimation();
            _planeController.MakeActions();
            _cloudController.StartMoveClouds();
            StartCoroutine(StartLevelActions());
        }

        protected override void ExtractInputBetweenScenesParams()
        {
            // The explicit cast throws if the stored object is of another type; memory is cleared
            // right after, so the parameters can be read only once.
            _parametrs = (ParametrsBetweenDutyFreeAndDutyFreeMiniGame)_parametersBetweenScenesManager.DeSerializeFromMemory();
            _parametersBetweenScenesManager.ClearMemory();
        }

        private void SaveBetweenScenesParams()
        {
            // Only the two-plus choice is carried on, taken from the _parametrs read in Awake.
            ParamsBetween_PassSeat_And_SecMeas parametrs = new ParamsBetween_PassSeat_And_SecMeas();
            parametrs.SetIsTwoPlusChosen(_parametrs.IsTwoPlusChosen());
            _parametersBetweenScenesManager.SerializeInMemory(parametrs);
        }

        private void InitChainAndAddedFuctionsInIt()
        {
            _chainOfFunct = new DutuFreeMiniGameChain();

            // Throws InvalidCastException if a different ICharacterController implementation was
            // injected.
            DutyFreeCharacterBoughtItemCharactersController characterObjectController = (DutyFreeCharacterBoughtItemCharactersController)_characterController;

            // Steps are added in this order: dialog, Peppa, George, Mama, Papa, then the scene
            // load.
            _chainOfFunct.AddFunction(StartFinalDialog);
            _chainOfFunct.AddFunction(characterObjectController.MovePeppaToTheEndOnHall);
            _chainOfFunct.AddFunction(characterObjectController.MoveGeorgeToTheEndOnHall);
            _chainOfFunct.AddFunction(characterObjectController.MoveMamaToTheEndOnHall);
            _chainOfFunct.AddFunction(characterObjectController.MovePapaToTheEndOnHall);
            _chainOfFunct.AddFunction(LoadNexLevel);
        }

        private float StartFinalDialog()
        {
             Offset offset = new Offset(0.3f);
            float time = _dialogController.StartDialog(new DutyFreeCharacterBoughtItemEnumContainer());

            // The step's value is the dialog length plus the Offset built from 0.3.
            return time + offset.GetOffset();
        }

        private float LoadNexLevel()
        {
            // Needs the characters controller on this same GameObject; stops the footsteps started
            // by Peppa's walk.
            GetComponent<DutyFreeCharacterBoughtItemCharactersController>().Steps.Stop();

            // GetInt gives 0 when the key is missing. The stored value is only ever raised, to 4:
            // a stored 2 becomes 4, a stored 6 stays 6.
            int counter = PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE);
            if (counter < _currentLvl)         
                PlayerPrefs.SetInt(Airport3Parameters.SCENES_GAMES_COMPLETE, _currentLvl);

            // While the stored value equals the total game count, a second counter goes up by one
            // each time this step runs.
            if (PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE) ==  MinigamesLoader.CurrentGamesAmount)
            {
                int count = PlayerPrefs.GetInt(Airport3Parameters.SCENES_AFTER_COMPLETE);
                count += 1;
                PlayerPrefs.SetInt(Airport3Parameters.SCENES_AFTER_COMPLETE, count);
            }

            SceneLoader.Instance.SwitchToScene(Scenes.Map);
            return 0;
        }

        private void SetLengtOfPhrasesToPlaneController()
        {
            // A separate FinalDialogInDutyFree is built only to read its length, so the plane's
            // flight lasts as long as the final dialog.
            FinalDialogInDutyFree finalDialog = new FinalDialogInDutyFree(_soundManager,_characterController.GetCharacter(DialogsDutyFreeEnum.FamilyEnum.PEPPA));
            float lengt = finalDialog.GetTimeOfDialog();
            _planeController.Init(lengt);
        }

        private void OnDestroy()
        {
            // Writing on destroy means the parameters are saved when this object goes away, not at
            // a chain step.
            SaveBetweenScenesParams();
        }
    }
}
