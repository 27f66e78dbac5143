/*
 * Handles the exit from this mini-game. Its chain has one link, LoadingNextLevelLogic, which
 * switches to the MiniGameWithBags scene and returns zero delay. LoadNextLevel starts the
 * inherited LoadingLevelActions coroutine to run that chain.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using AirportNew.AirportEnums;
    using AirportNew.TransitionToMiniGameHandler;
    using AirportNew.CommonAbstractClasses;

    using FenveFen;

    using UnityEngine;
    using UnityEngine.SceneManagement;

    public class PassengersSeatingMiniGameLoadNextLevelController : ABaseLoadNextLevelController
    {
        [SerializeField] private Camera _camera;

        public PassengersSeatingMiniGameLoadNextLevelController()
        {

        }

        protected override void Start()
        {
            base.Start();
        }

        /// <summary>
        /// This controller has no variables to check.
        /// </summary>
        public override void AssertVariables()
        {

        }

        public override void LoadNextLevel()
        {
            // The cast requires _transitional to be an ATransitionToMiniGameHandler; any other
            // type gives null and a NullReferenceException here.
            float p_timeToDelay = (_transitional as ATransitionToMiniGameHandler).GetTimeToDelay();
            StartCoroutine(LoadingLevelActions());
        }

        protected override void InitAndFillChainOfFunctions()
        {
            _chainOfFunct = new InsidePlaneChain();
            _chainOfFunct.AddFunction(LoadingNextLevelLogic);
        }

        protected override float LoadingNextLevelLogic()
        {
            SceneLoader.Instance.SwitchToScene(Scenes.MiniGameWithBags, SceneLoader.TransitionMethod.Default);
            return 0f;
        }

        public void TMP_DALRIVIK()
        {

        }
    }
}
