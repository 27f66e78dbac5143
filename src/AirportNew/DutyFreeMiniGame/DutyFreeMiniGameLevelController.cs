/*
 * Runs the duty free in-shop tap game scene. Awake reads the parameters passed from the previous
 * scene, hands them to the injected controllers and registers the tap outcomes in an intermediary
 * that the tap controller calls. Start places the characters, sets up the items, fills a chain of
 * timed steps chosen by how many times the scene has been entered, and starts that chain. A
 * correct tap disables the items, plays the pay phrase and then loads the next scene. OnDestroy
 * saves the parameters for the next visit while fewer than four entries have been made.
 */
using UnityEngine;
using Zenject;
using AirportNew.CommonInterfaces;
using AirportNew.CommonAbstractClasses;
using AirportNew.SoundManager;
using AirportNew.CommonForDutyFreeAbstractClasses;
using AirportNew.DutyFreeGoToShop;
using System.Collections.Generic;
using AirportNew.PrimitiveTypesInWrappers.Airport;
using FenveFen;
using AirportNew.TypeOfDialogEnumContainer;
using AirportNew.AirportEnums.DialogsDutyFreeMiniGameEnum;
using AirportNew.ParametersBetweenScenesManager;

namespace AirportNew.DutyFreeMiniGame
{
    public class DutyFreeMiniGameLevelController : ADutyFreeLevelController
    {
        public Transform Shop;
        public Transform TableItems;

        private IDutyFreeMiniGameCharacterController _characterController; //character mechanic - peraform in DutyFreecharacter's scripts
        private IDutyFreeMiniGameItemController _itemController;
        private IDutyFreeTapMiniGameController _tapController;
        private IDutyFreeMiniGamePromptsController _promptsController;

        private ISaveParamsHandler _saveParametrsBetweenSceneHadler;

        private DutyFreeMiniGameIntermediary _intermediary;
        private ParametrsBetweenDutyFreeAndDutyFreeMiniGame _parametrs;
        private Offset _offset;
        private DutyFreeMiniGameDialogEnumContainer _enumContainer;

        public DutyFreeMiniGameLevelController()
        {
        }

        /// <summary>
        /// Awake reads every field set here, so injection has to happen before Awake runs.
        /// </summary>
        [Inject]
        public void Constructor(IDutyFreeMiniGameCharacterController characterController, ISoundManager soundManager,
            IDialogController dialogController, IDutyFreeMiniGameItemController itemController, IParametersBetweenScenesManager parametersBetweenScenesManager,
            IDutyFreeTapMiniGameController tapMiniGameController, ILoadLevelController loadLevelController, IDutyFreeMiniGamePromptsController promptsController)
        {
            _characterController = characterController;
            _soundManager = soundManager;
            _dialogController = dialogController;
            _itemController = itemController;
            _parametersBetweenScenesManager = parametersBetweenScenesManager;
            _tapController = tapMiniGameController;
            _loadLevelController = loadLevelController;
            _promptsController = promptsController;
        }

        private void Awake()
        {
            // This order matters. The chain, offset and enum container are created first, and the
            // parameters are read before the save handler and SetDataToControllers, because both
            // of those read _parametrs.
            InitUserTypesVariables();
            _soundManager.LoadSoundResources();
            ExtractInputBetweenScenesParams();
            LogicOfInitSaveParametrsBetweenSceneHadler();
            SetDataToControllers();
            InitIntermidiateAndGetItToTapController();

            // Both sides round to whole numbers, and 16/12 ≈ 1.33 rounds to 1. A 4:3 screen
            // (aspect 1.33) therefore matches, while 16:9 (aspect 1.78) rounds to 2 and keeps the
            // original scales.
            if(Mathf.Round(Camera.main.aspect) == Mathf.Round(16f/12f))
            {
                Shop.localScale = new Vector3(1f , Shop.localScale.y , Shop.localScale.z);
                TableItems.localScale = new Vector3 (1.8f , 1.8f , 1f);                
    
            }
        }

        private void Start()
        {
            // Start runs after Awake, so _parametrs is already filled here.
            string firstPhraseLevel = TakeDataFromBetweenScenesGetParamToClassSettersAndGetPhrase();

            _characterController.CreateCharactersOnScene();
            MakeActionsWithItemController(_parametrs);
            // Items get the tap controller here, before the chain reaches CanTapNow and enables
            // clicking.
            GetClickControllerToClickElement();
            // The chain must be filled before the coroutine below starts it.
            SetChainOfFirstActions();

            SetPhrasesToPlayWhenLevelStart(firstPhraseLevel);
            (_dialogController as DutyFreeMiniGameDialogController).InitDialogController();

            SetToPromtControllerItemToPrompt();
            StartCoroutine(StartLevelActions());
        }

        private void GetClickControllerToClickElement()
        {
            List<ADutyFreeMiniGameClickElement> items =  _itemController.GetInteractingElements();

            for (int i = 0; i < items.Count; i++)
            {
                items[i].SetTapMiniGameController(_tapController);
            }
        }
        private string TakeDataFromBetweenScenesGetParamToClassSettersAndGetPhrase()
        {
            _characterController.SetCountOfEnterToScene(_parametrs.GetCountOfEntrancesToMiniGameInShopScene());
            _characterController.SetTypeOfCurrentCharacter(_parametrs.GetTypeOfCurentCharater());
            _characterController.SetTypeOfCharacterFromLastScene(_parametrs.GetTypeLastVisitSceneCharater());

            string firstPhraseLevel = _parametrs.GetPhrase();

            return firstPhraseLevel;
        }


        protected override sealed void ExtractInputBetweenScenesParams()
        {
            // The explicit cast throws InvalidCastException if the stored parameters belong to
            // another scene pair.
            _parametrs =
                (ParametrsBetweenDutyFreeAndDutyFreeMiniGame)(_parametersBetweenScenesManager.DeSerializeFromMemory());
        }


        private void InitIntermidiateAndGetItToTapController()
        {
            // One container is reused for all three registrations, because SetAction reads the
            // enum value at the moment of the call. These are the three actions that
            // DutyFreeTapMiniGameController fires.
            var enumContainer = new AirportNew.TypeOfActionsEnumContainer.DutyFreeMiniGameActionEnumContainer();

            _intermediary = new DutyFreeMiniGameIntermediary();
            enumContainer.SetDutyFreeActionsEnum(AirportEnums.DialogsDutyFreeEnum.DutyFreeInShopMimiGameActionsEnum.CAN_PAY_DIALOG_ACTION);
            _intermediary.SetAction(enumContainer, PlayCanPayNowAndTurnOfCliclElement);
            enumContainer.SetDutyFreeActionsEnum(AirportEnums.DialogsDutyFreeEnum.DutyFreeInShopMimiGameActionsEnum.NOT_YOUR_ITEM_DIALOG_ACTION);
            _intermediary.SetAction(enumContainer, PlayPhraseNotCorrectChose);
            enumContainer.SetDutyFreeActionsEnum(AirportEnums.DialogsDutyFreeEnum.DutyFreeInShopMimiGameActionsEnum.STOP_PROMPTS);
            _intermediary.SetAction(enumContainer, StopPrompts);
            _tapController.SetIntermediaryIvoker(_intermediary);
        }

        private void SetChainOfFirstActions()
        {
            // A count of 0 plays only the intro. Counts 1 to 3 first move the previous character
            // away and bring the current one to the table, then play the intro. Any other value,
            // such as 4 or a negative count, moves the previous character away and loads the next
            // level. For example, a count of 2 takes the middle branch.
            int entersNumber = _parametrs.GetCountOfEntrancesToMiniGameInShopScene();

            if (entersNumber == 0)
            {
                LogicOfFillChainOfFunctWhenFirstEnterOnScene();
            }
            else if (entersNumber > 0 && entersNumber < 4)
            {
                LogicOfFillChainOfFunctWhenManyEntersOnSceneButNotLast();
            }
            else
            {
                LogicOfFillChainOfFunctWhenLastEntersOnScene();
            }
        }
        private void SetPhrasesToPlayWhenLevelStart(string firstPhrase)
        {
            (_dialogController as DutyFreeMiniGameDialogController).SetPhrases(firstPhrase,
                _itemController.GetNameOfItemNeedToBuy());
        }
        private float PlayFirstPhrase()
        {
            // The returned duration is the chain's wait before the next step. A 4-second dialog
            // makes the items become clickable after 3 seconds.
            return _dialogController.StartDialog(_enumContainer) - 1f; // 1s- offset between phhrase and activate item
        }

        private float PlayCommonPhraseOfSeller()
        {
            _enumContainer.SetDutyFreeDialogEnum(AirportEnums.DialogsDutyFreeMiniGameEnum.DialogsDutyFreeMiniGameEnum.GOOD_CHOICE);
            return 0f; //play when second phrase on level end - don't need offset
        }
        private float StartPrompts()
        {
            _promptsController.StartShowPromptsInLevel();
            return 0f;
        }

        /// <summary>
        /// This is reached through the intermediary on a wrong tap. Clicking stays enabled, so the
        /// player can try again.
        /// </summary>
        public void PlayPhraseNotCorrectChose()
        {
            _enumContainer.SetDutyFreeDialogEnum(AirportEnums.DialogsDutyFreeMiniGameEnum.DialogsDutyFreeMiniGameEnum.NOT_PRODUCT_YOU_WANT_BUY);
            _dialogController.StartDialog(_enumContainer);

        }
        public void StopPrompts()
        {
            _promptsController.StopShowPromptsInLevel();
        }
        private void PlayCanPayNowAndTurnOfCliclElement()
        {
            // Items are disabled before the phrase starts, so no further taps arrive while the pay
            // dialog plays.
            CanNotTapNow();
            _enumContainer.SetDutyFreeDialogEnum(AirportEnums.DialogsDutyFreeMiniGameEnum.DialogsDutyFreeMiniGameEnum.PAY_FOR_PRODUCT);
            float timeOfPhrase = _dialogController.StartDialog(_enumContainer);
            // MonoBehaviour.Invoke finds the method by its name string. Renaming
            // StartLoadinNextLevelProcess would break this call without a compile error, and the
            // return value is discarded.
            this.Invoke("StartLoadinNextLevelProcess", timeOfPhrase);
        }

        private float CanTapNow()
        {
            // Returning 0 lets the chain go straight on to starting the prompts.
            _itemController.TurnOnClickableElements();
            PlayCommonPhraseOfSeller();
            return 0f;
        }

        private float CanNotTapNow()
        {
            _itemController.TurnOfClickableElements();
            return 0.1f; //wait after item on in audioclip empty
        }
        private float StartLoadinNextLevelProcess()
        {
            (_loadLevelController as DutyFreeMiniGameLoadController).SetCounOfEntersOnScene(_parametrs.GetCountOfEntrancesToMiniGameInShopScene());
            _loadLevelController.LoadNextLevel();
            return 0f;
        }

        private void SetToPromtControllerItemToPrompt()
        {
            // Only the first element flagged as needing to be bought is given to the prompts. If
            // no element is flagged, no prompt target is set.
            List<ADutyFreeMiniGameClickElement> items = _itemController.GetInteractingElements();

            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].IsThisElementNeedToBuy())
                {
                    _promptsController.SetItemToPrompt(items[i]);
                    return;
                }
            }
        }


        private void LogicOfInitSaveParametrsBetweenSceneHadler()
        {
            int entersNumber = 0;
            // A first visit (count 0) saves through the first-exit handler. Later visits also pass
            // the current count to the many-exits handler.
            if (_parametrs.GetCountOfEntrancesToMiniGameInShopScene() == entersNumber) //save parametrs when first exit from scene
            {
                _saveParametrsBetweenSceneHadler =
                    new SaveAfterFirstExitFromSceneHadnler(_parametersBetweenScenesManager, _parametrs.IsTwoPlusChosen());
            }
            else //else when not first
            {
                _saveParametrsBetweenSceneHadler =
                    new SaveAfterManyExitsFromSceneHadnler(_parametersBetweenScenesManager, _parametrs.IsTwoPlusChosen(), _parametrs.GetCountOfEntrancesToMiniGameInShopScene());
            }
        }
        private void SetDataToControllers()
        {
            // The two-plus flag decides whether prompts are shown and which payment scene the load
            // controller opens.
            _promptsController.SetIsTwoPlusChosen(_parametrs.IsTwoPlusChosen());
            (_loadLevelController as DutyFreeMiniGameLoadController).SetTypeOfGame(_parametrs.IsTwoPlusChosen());
            _dialogController.SetSoundManager(_soundManager);
            (_dialogController as DutyFreeMiniGameDialogController).SetPumaSeller(_characterController.GetPumma());
        }
        private void InitUserTypesVariables()
        {
            // This chain is the inherited sequence of timed steps that Start fills and then runs.
            _chainOfFunct = new DutuFreeMiniGameChain();
            _offset = new Offset(0.6f);
            _enumContainer = new DutyFreeMiniGameDialogEnumContainer();
        }

        /// <summary>
        /// The parameter shadows the field of the same name, and Start passes that same field.
        /// </summary>
        private void MakeActionsWithItemController(ParametrsBetweenDutyFreeAndDutyFreeMiniGame _parametrs)
        {
            _itemController.SetIsTwoPlusChosen(_parametrs.IsTwoPlusChosen());
            _itemController.InitializeItemsToBuy(_parametrs);
        }
        private void LogicOfFillChainOfFunctWhenFirstEnterOnScene()
        {
            _chainOfFunct.AddFunction(PlayFirstPhrase);
            _chainOfFunct.AddFunction(CanTapNow);
            _chainOfFunct.AddFunction(StartPrompts);
        }
        private void LogicOfFillChainOfFunctWhenManyEntersOnSceneButNotLast()
        {
            var localCharacterController = (DutyFreeMiniGameCharacterController)_characterController;

            _chainOfFunct.AddFunction(localCharacterController.ChangeDirectionOfCharacterFromLastVisitLevelFromScene);
            _chainOfFunct.AddFunction(PassOfTieme);
            _chainOfFunct.AddFunction(localCharacterController.MoveCharacterFromLastVisitLevelFromScene);
            _chainOfFunct.AddFunction(localCharacterController.MoveCurrentCharacterToTable);
            // The intro steps are appended last, so they play only after the current character has
            // reached the table.
            LogicOfFillChainOfFunctWhenFirstEnterOnScene();
        }

        private float PassOfTieme()
        {
            // This pause is one step long: 1 second in the chain.
            return 1f; //pass second(between change direction of last character and move it)
        }
        private void LogicOfFillChainOfFunctWhenLastEntersOnScene()
        {
            var localCharacterController = (DutyFreeMiniGameCharacterController)_characterController;

            _chainOfFunct.AddFunction(localCharacterController.ChangeDirectionOfCharacterFromLastVisitLevelFromScene);
            _chainOfFunct.AddFunction(PassOfTieme);
            _chainOfFunct.AddFunction(localCharacterController.MoveCharacterFromLastVisitLevelFromScene);
            // No intro or item steps are added here. Once the previous character has moved off,
            // the next level loads; with a count of 4, that is the bought-item scene.
            _chainOfFunct.AddFunction(StartLoadinNextLevelProcess);

        }
        private void OnDestroy()
        {
            // At 4 or more entries nothing is saved. For example, a count of 2 saves through the
            // many-exits handler, while a count of 4 skips saving.
            if (_parametrs.GetCountOfEntrancesToMiniGameInShopScene() < 4)
            {
                _saveParametrsBetweenSceneHadler.SaveBetweenScenesParams();
            }

        }
    }
}
