/*
 * Runs the in-plane feeding mini-game scene: it initializes the injected controllers, wires them
 * together, then drives them through three timed step chains. Awake reads the parameters left by
 * the previous scene and passes names, chair colors and product data to the controllers. Start
 * builds the chains and runs the opening one as a coroutine that waits the seconds each step
 * returns. Update polls the like counter and the character controller: a request to change
 * products replays the second chain, and reaching the like maximum runs the closing chain, which
 * switches scene. OnDestroy leaves parameters for the next scene.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using FenveFen;
using Zenject;
using AirportNew.ParametersBetweenScenesManager;
using AirportNew.CommonInterfaces;
using AirportNew.CommonAbstractClasses;
using AirportNew.SoundManager;
using AirportNew.HelperScriptsCommonToAllGameScenes;
using AirportNew.Character;
using AirportNew.GamesInsidePlane.SecurityMeasures;
using AirportNew.PrimitiveTypesInWrappers.Airport;
using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;


namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class FP_LevelController : ABaseLevelController
    {
        private IDialogController _dialogController;
        private IFP_CharacterController _characterController;
        private ICloudController _cloudController;
        private IGroundBGController _groundBGController;
        private IFP_TurbineController _turbineController;
        private IFP_FoodController _foodController;
        private IFP_TapController _tapController;
        private IFP_ChairController _chairController;
        private IFP_CloudPromptsController _cloudPromptController;
        private IFP_LikesController _likeController;

        /// <summary>
        /// Collects the controllers registered in InitSubstAPIHandlerAndFillIt and calls their
        /// OnAwake together from Awake, in registration order.
        /// </summary>
        private ISubmitionAwakableAndStartAPIHandler _substitutionAPIHandler;
        private ParamsBetween_PassSeat_And_SecMeas _parametrs;
        /// <summary>
        /// The chain StartLevelActions is currently stepping through. It points into
        /// _chainContainer: 0 is the opening chain, 1 the product change chain, 2 the closing
        /// chain.
        /// </summary>
        private AChainOfFunctions _chainOfFunct;
        private List<AChainOfFunctions> _chainContainer;
        private Offset _offset;
        private FB_DialogEnumContainer _enumContainer;
        /// <summary>
        /// Set when the closing chain starts, so Update starts it only once even though the like
        /// counter stays at its maximum on later frames.
        /// </summary>
        private bool _isGameCompelete;

        /// <summary>
        /// Zenject method injection. It stores every dependency and fills the awakable list, and
        /// Awake reads these fields, so injection has to run first.
        /// </summary>
        [Inject]
        public void Constructor(ISoundManager soundManager, IDialogController dialogController,
            IFP_CharacterController characterController, ICloudController cloudController,
            IGroundBGController groundBGController, IFP_TurbineController turbineController,
            IFP_FoodController foodController, IFP_TapController tapController, IFP_ChairController chairController,
            IFP_CloudPromptsController cloudPromptController, IFP_LikesController likeController,
            IParametersBetweenScenesManager parametersBetweenScenesManager, ILoadLevelController loadLevelController)
        {
            this._soundManager = soundManager;
            this._dialogController = dialogController;
            this._characterController = characterController;
            this._cloudController = cloudController;
            this._groundBGController = groundBGController;
            this._turbineController = turbineController;
            this._foodController = foodController;
            this._tapController = tapController;
            this._chairController = chairController;
            this._cloudPromptController = cloudPromptController;
            this._likeController = likeController;
            this._parametersBetweenScenesManager = parametersBetweenScenesManager;
            this._loadLevelController = loadLevelController;

            // Registration happens here so that CallOnAwakes in Awake finds a filled list.
            InitSubstAPIHandlerAndFillIt();
        }

        /// <summary>
        /// The order matters. _parametrs must be read before DataTransferTocontrollers uses it.
        /// Controllers' OnAwake must run before SetAction, because the tap controller creates its
        /// action lists there. SetTapScriptsToChairs must run before the two calls that read
        /// GetTapElements.
        /// </summary>
        private void Awake()
        {
            _soundManager.LoadSoundResources();

            ExtractInputBetweenScenesParams();
            CallOnAwakes();
            InitUserTypesVariables();
            DataTransferTocontrollers();
            _chairController.SetTapScriptsToChairs();
            _isGameCompelete = false;
            BindCloudsWithChair();
            SetTapControllerToTapElem();
        }

        /// <summary>
        /// Builds a list parallel to the chairs. A chair element that is not an AFPClickElement
        /// becomes null at the same position, so indices still match the chairs.
        /// </summary>
        private void BindCloudsWithChair()
        {
            var convertedList = new List<AFPClickElement>();

            var chairs = _chairController.GetTapElements();

            for (int i = 0; i < chairs.Count; i++)
            {
                convertedList.Add(chairs[i] as AFPClickElement);
            }

            _cloudPromptController.SetScriptsToPromptsClouds(convertedList);
        }

        /// <summary>
        /// Chains are built here because _chainContainer is created in Awake. The opening chain
        /// runs as a coroutine while the music and background movement start alongside it.
        /// </summary>
        private void Start()
        {
            AddFunctionsToChain();

            StartCoroutine(StartLevelActions());
            SoundOperations();
            CallControllersMethods();
        }

        private void Update()
        {
            // On the first frame with the like bar full, this fades the bar, stops any running
            // chain coroutine, stops the stewardess and runs the closing chain at index 2.
            if (_likeController.IsMaxLikesCollect() == true && _isGameCompelete == false)
            {
                int index = 2;
                _likeController.HideLikeBar();
                StopAllCoroutines();
                this._characterController.StopStewardess();
                _chainOfFunct = _chainContainer[index];
                StartCoroutine(StartLevelActions());
                _isGameCompelete = true;
            }

            // Skipped once the likes are at maximum, so a product change request cannot restart
            // chain 1 over the closing sequence.
            if (this._characterController.CanChangeProducts() == true && _likeController.IsMaxLikesCollect() == false)
            {
                LogicOfChangeFood();
            }
        }

        private void SoundOperations()
        {
            _soundManager.PlayMusic("plane");
            _soundManager.LoopMusic();
            _soundManager.SetMusicVolume(0.162f);
        }

        protected override void ExtractInputBetweenScenesParams()
        {
            // The cast requires the previous scene to have stored this parameter type. The memory
            // is cleared right after reading, and OnDestroy refills it for the next scene.
            _parametrs = (ParamsBetween_PassSeat_And_SecMeas)_parametersBetweenScenesManager.DeSerializeFromMemory();
            _parametersBetweenScenesManager.ClearMemory();
        }

        private void InitSubstAPIHandlerAndFillIt()
        {
            // Each controller is passed through an as-cast, so one that does not implement
            // IAwakable is registered as null.
            _substitutionAPIHandler = new SubstitutionUnityAPIHandler();
            _substitutionAPIHandler.RegistrateAwakableObject(this._dialogController as IAwakable);
            _substitutionAPIHandler.RegistrateAwakableObject(this._likeController as IAwakable);
            _substitutionAPIHandler.RegistrateAwakableObject(this._tapController as IAwakable);
            _substitutionAPIHandler.RegistrateAwakableObject(this._cloudController as IAwakable);
            _substitutionAPIHandler.RegistrateAwakableObject(this._groundBGController as IAwakable);
            _substitutionAPIHandler.RegistrateAwakableObject(this._characterController as IAwakable);
            _substitutionAPIHandler.RegistrateAwakableObject(this._foodController as IAwakable);
            _substitutionAPIHandler.RegistrateAwakableObject(this._chairController as IAwakable);
            _substitutionAPIHandler.RegistrateAwakableObject(this._cloudPromptController as IAwakable);
        }

        private void InitUserTypesVariables()
        {
            _chainContainer = new List<AChainOfFunctions>();
            // The dialog selector starts at the opening request. PlayChangerProductsPhrase and
            // PlayThankPhrase overwrite it. PlayFirstPhrase relies on the opening chain running
            // once at Start, before either overwrite.
            _enumContainer = new FB_DialogEnumContainer(FP_DialogsEnum.TAP_ONLY_WANTS_PRODUCT);
            // These 0.5 seconds are added to each phrase's duration before the chain moves on.
            _offset = new Offset(offset: 0.5f);
        }

        private void DataTransferTocontrollers()
        {
            // Passenger names come from the previous scene's parameters.
            this._characterController.SetNamesOfPassengersExport(_parametrs.GetNames());
            ACharacter stewardess = this._characterController.GetStewardess();
            (this._dialogController as FP_DialogController).SetStewardess(stewardess);
            this._dialogController.SetSoundManager(_soundManager);
            var enumProducts = this._foodController.GetEnumTableProducts();

            this._tapController.SetInfoTableProducts(enumProducts);
            // Overload resolution sends methods that take an int index to the tap controller's
            // state list, and parameterless ones to its like list. The call order fixes the
            // indices FP_TapController uses: joy 0, sad 1, show like 2, show dislike 3; then like
            // 0, dislike 1, wrong sound 2. Reordering these calls changes which action each tap
            // triggers.
            this._tapController.SetAction(this._characterController.SetJoyAnimOfCharacter);
            this._tapController.SetAction(this._characterController.SetSadAnimOfCharacter);
            this._tapController.SetAction(this._likeController.ShowLike);
            this._tapController.SetAction(this._likeController.ShowDisLike);
            this._tapController.SetAction(this._likeController.Like);
            this._tapController.SetAction(this._likeController.DisLike);
            this._tapController.SetAction(this.PlayWrongSound);

            _chairController.SetColorToChairs(_parametrs.GetColors().ToArray());
            this._chairController.SetIsTwoPlusChosen(this._parametrs.IsTwoPlusChosen());

            // Clouds and chairs get the same sprite dictionary from the food controller, so a
            // product shows the same icon everywhere.
            var dictionary = this._foodController.GetSpriteDictionary();
            this._cloudPromptController.SetSpriteDictionary(dictionary);
            this._chairController.SetSpriteDictionary(dictionary);
        }

        private void CallOnAwakes()
        {
            _substitutionAPIHandler.CallAwakableObjects();
        }

        private void CallControllersMethods()
        {
            this._characterController.SitPassengers();
            this._cloudController.StartMoveClouds();
            this._groundBGController.StartMoveGroundBG();
            this._turbineController.StartTurbine();
        }

        /// <summary>
        /// The fill order fixes the container indices that Update and LogicOfChangeFood use:
        /// opening 0, product change 1, closing 2.
        /// </summary>
        private void AddFunctionsToChain()
        {
            int index = 0;

            InitAndFillFirstChain();
            InitAndFillSecondChain();
            InitAndFillThridChain();

            _chainOfFunct = _chainContainer[index];
        }

        /// <summary>
        /// Each link returns the seconds StartLevelActions waits before the next link. Taps are
        /// disabled from the second link until TurnOnClikElem, which covers the food change, the
        /// phrase and the table cloud.
        /// </summary>
        private void InitAndFillFirstChain()
        {
            var func = new InsidePlaneChain();

            func.AddFunction(this.DelayAfterLoadScene);
            func.AddFunction(this.TurnOfClikElem);
            func.AddFunction(this.SetFood);
            func.AddFunction(this.PlayFirstPhrase);
            func.AddFunction(this._foodController.ShowProductsOnTrolley);
            func.AddFunction(this.ShowCloudUnderTableAndExchData);
            func.AddFunction(this.HideCloudUnderTable);
            func.AddFunction(this.SetWishProdutsToPassengers);
            func.AddFunction(this.TurnOnClikElem);
            func.AddFunction(this.ShowPassengersClouds);
            func.AddFunction(this._characterController.TakeStewardessHandOnTrolley);
            func.AddFunction(this._characterController.StartMoveStewardess);

            _chainContainer.Add(func);
        }

        /// <summary>
        /// Identical to the opening chain except for the phrase played.
        /// </summary>
        private void InitAndFillSecondChain()
        {
            var func = new InsidePlaneChain();

            func.AddFunction(this.DelayAfterLoadScene);
            func.AddFunction(this.TurnOfClikElem);
            func.AddFunction(this.SetFood);
            func.AddFunction(this.PlayChangerProductsPhrase);
            func.AddFunction(this._foodController.ShowProductsOnTrolley);
            func.AddFunction(this.ShowCloudUnderTableAndExchData);
            func.AddFunction(this.HideCloudUnderTable);
            func.AddFunction(this.SetWishProdutsToPassengers);
            func.AddFunction(this.TurnOnClikElem);
            func.AddFunction(this.ShowPassengersClouds);
            func.AddFunction(this._characterController.TakeStewardessHandOnTrolley);
            func.AddFunction(this._characterController.StartMoveStewardess);

            _chainContainer.Add(func);
        }

        /// <summary>
        /// Disables taps, hides the wishes, clears the trolley, thanks the passengers, moves the
        /// stewardess out of view, then loads the next scene.
        /// </summary>
        private void InitAndFillThridChain()
        {
            var func = new InsidePlaneChain();

            func.AddFunction(this.DelayAfterLoadScene);
            func.AddFunction(this.TurnOfClikElem);
            func.AddFunction(this.HidePassengerClouds);
            func.AddFunction(_foodController.FadeProductsOnTrolley);
            func.AddFunction(this._characterController.TakeStewardessHandOffTrolley);
            func.AddFunction(this.PlayThankPhrase);
            func.AddFunction(this._characterController.TakeStewardessHandOnTrolley);
            func.AddFunction(this._characterController.MoveStewardessOutOfCamera);
            func.AddFunction(this.LoadNexLevel);

            _chainContainer.Add(func);
        }

        /// <summary>
        /// Fixed 0.7-second pause before the next link.
        /// </summary>
        private float DelayAfterLoadScene()
        {
            var time = 0.7f;
            return time;
        }

        private float SetFood()
        {
            var time = 0f;

            this._foodController.ChangeFoods();

            return time;
        }

        /// <summary>
        /// The 5 seconds keep the table cloud on screen before HideCloudUnderTable removes it.
        /// </summary>
        private float ShowCloudUnderTableAndExchData()
        {
            var time = 5f;

            this._cloudPromptController.SetProducts(this._foodController.GetEnumTableProducts());
            this._cloudPromptController.ShowCloudWithFood();

            return time;
        }

        private float HideCloudUnderTable()
        {
            var time = 0.8f;

            this._cloudPromptController.HideCloudWithFood();

            return time;
        }

        private float HidePassengerClouds()
        {
            var time = 0f;

            this._cloudPromptController.HidePassengerClouds();

            return time;
        }

        /// <summary>
        /// Gives each chair one wish. Chairs up to the table product count get those products in
        /// order. The next chair gets a random repeat of one of them. Any further chairs get
        /// distinct values not yet used. For example, with 3 table products and 5 chairs: chairs 0
        /// to 2 get the table products, chair 3 a duplicate, and chair 4 an unused value.
        /// </summary>
        private float SetWishProdutsToPassengers()
        {
            var products = _foodController.GetEnumTableProducts();
            var productsToPassengers = new List<FP_ProductsEnum>();
            var cliksElements = _chairController.GetTapElements();
            int cliksElem = cliksElements.Count;
            FP_ProductsEnum product;
            var time = 0f;
            // Random.Range with int bounds excludes the upper bound, so the extra values fall
            // between 1 and 11.
            int endIndex = 12;


            for (int i = 0; i < cliksElem; i++)
            {
                if (i < products.Count)
                {
                    product = products[i];
                    productsToPassengers.Add(product);
                }
                else if (i == products.Count)
                {
                    // products must be non-empty here, or indexing the list throws.
                    product = products[Random.Range(0, products.Count)];
                    productsToPassengers.Add(product);
                }
                else
                {
                    // Retries until it draws a value not in the list, so it ends only while an
                    // unused value between 1 and 11 remains.
                    while (true)
                    {
                        product = (FP_ProductsEnum)Random.Range(1, endIndex);

                        if (productsToPassengers.Contains(product) == false)
                        {
                            productsToPassengers.Add(product);
                            break;
                        }
                    }
                }
            }

            // Shuffling spreads the table products across random chairs instead of the first ones.
            productsToPassengers = Utils.Shuffle<FP_ProductsEnum>(productsToPassengers);

            // The list holds exactly one wish per chair, so positions map directly onto the
            // chairs.
            for (int i = 0; i < productsToPassengers.Count; i++)
            {
                cliksElements[i].SetWish(productsToPassengers[i]);
            }

            this._cloudPromptController.HideCloudWithFood();

            return time;
        }

        private float TurnOnClikElem()
        {
            var time = 0f;
            var cliksElements = _chairController.GetTapElements();

            for (int i = 0; i < cliksElements.Count; i++)
            {
                cliksElements[i].ChangeIsCanClik(detector: true);
            }

            return time;
        }

        private float ShowPassengersClouds()
        {
            var time = 0f;

            this._cloudPromptController.ShowPassengerClouds();

            return time;
        }

        private float HidePassengersClouds()
        {
            var time = 0f;

            this._cloudPromptController.HidePassengerClouds();

            return time;
        }

        private float TurnOfClikElem()
        {
            var time = 0f;
            var cliksElements = _chairController.GetTapElements();

            for (int i = 0; i < cliksElements.Count; i++)
            {
                cliksElements[i].ChangeIsCanClik(detector: false);
            }

            return time;
        }

        /// <summary>
        /// Returns the phrase length plus the 0.5-second offset; a 3-second phrase gives a
        /// 3.5-second wait.
        /// </summary>
        private float PlayFirstPhrase()
        {
            var time = _dialogController.StartDialog(_enumContainer);
            return time + _offset.GetOffset();
        }

        private float PlayChangerProductsPhrase()
        {
            _enumContainer.SetFP_DialogsEnum(FP_DialogsEnum.ATTENTION_GIVE_OTHER_PRODUCTS);
            var time = _dialogController.StartDialog(_enumContainer);

            return time + _offset.GetOffset();
        }

        private float PlayThankPhrase()
        {
            _enumContainer.SetFP_DialogsEnum(FP_DialogsEnum.WISH_GOOD_FLIGHT);
            var time = _dialogController.StartDialog(_enumContainer);

            // One extra second on top of the offset: a 3-second phrase waits 4.5 seconds.
            return time + _offset.GetOffset() + 1f;
        }

        private float LoadNexLevel()
        {
            // As the closing chain's last link, this triggers the scene switch and returns a
            // 2-second wait.
            SceneLoader.Instance.SwitchToScene(Scenes.HarmfulClient);

            return 2f;
        }

        /// <summary>
        /// SetCantChangeProducts clears the request so Update calls this once per request. The old
        /// wishes and trolley products are cleared before chain 1 runs from its start.
        /// </summary>
        private void LogicOfChangeFood()
        {
            _characterController.TakeStewardessHandOffTrolley();
            _characterController.SetCantChangeProducts();
            _chainOfFunct = _chainContainer[1];
            _cloudPromptController.HidePassengerClouds();
            _foodController.FadeProductsOnTrolley();

            StartCoroutine(StartLevelActions());
        }

        private void SetTapControllerToTapElem()
        {
            var clicksElements = _chairController.GetTapElements();

            for (int i = 0; i < clicksElements.Count; i++)
            {
                clicksElements[i].SetTapMiniGameController(_tapController);
            }
        }

        private void PlayWrongSound()
        {
            _soundManager.PlaySound("wrong");
        }

        /// <summary>
        /// Runs one link per step and waits the seconds it returns. When a chain finishes, it is
        /// rewound so LogicOfChangeFood can run chain 1 again from its first link.
        /// </summary>
        protected IEnumerator StartLevelActions()
        {
            while (_chainOfFunct.IsAllLinksOfChainExecuted() == false)
            {
                var time = _chainOfFunct.ExecuteLinkOfChainAndPrepareNextLink();
                yield return new WaitForSeconds(time);
            }

            (_chainOfFunct as InsidePlaneChain).SetLinkOfChainToStart();
        }

        /// <summary>
        /// Hands the IsTwoPlusChosen flag on to the next scene through the shared memory cleared in
        /// ExtractInputBetweenScenesParams.
        /// </summary>
        private void OnDestroy()
        {
            var harmCliemParams = new HarmfulPassengerMiniGame.HC_ExportParams();
            harmCliemParams.SetIsTwoPlusChosen(_parametrs.IsTwoPlusChosen());

            _parametersBetweenScenesManager.SerializeInMemory(harmCliemParams);
        }
    }
}
