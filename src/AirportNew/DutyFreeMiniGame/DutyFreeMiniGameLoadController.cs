/*
 * Picks and opens the scene that follows the in-shop tap game. A one-step chain runs
 * LoadingNextLevelLogic when LoadNextLevel starts the loading coroutine. The choice depends on the
 * entry count and the two-plus flag that the level controller sets, plus a random coin flip
 * between card and money payment.
 */
using AirportNew.CommonAbstractClasses;
using FenveFen;
using UnityEngine;
using System;
using AirportNew.CommonInterfaces;

namespace AirportNew.DutyFreeMiniGame
{
    public class DutyFreeMiniGameLoadController : ABaseLoadNextLevelController
    {
        /// <summary>
        /// Exactly this many entries ends the shop loop.
        /// </summary>
        private const int _maxCountOfSceneEneters = 4;
        private int _counOfEntersOnScene;
        public DutyFreeMiniGameLoadController()
        {

        }

        protected override void Start()
        {

        }

        public override void AssertVariables()
        {

        }

        public sealed override void LoadNextLevel()
        {
            StartCoroutine(LoadingLevelActions());
        }

        public void SetCounOfEntersOnScene(int counOfEntersOnScene)
        {
            _counOfEntersOnScene = counOfEntersOnScene;
        }

        protected override float LoadingNextLevelLogic()
        {
            const int _psyToGoAwayInBackScene = 0;
            const int _maxCountOfPsyInitMiniGame = 2;
            // Random.Range with int arguments excludes the upper bound, so the result is 0 or 1
            // with equal chance. A 0 picks card payment and a 1 picks money payment.
            int detectorOfPsyGoALotAwayInBackScene = UnityEngine.Random.Range(_psyToGoAwayInBackScene, _maxCountOfPsyInitMiniGame);

            // This check comes first, so the fourth entry never reaches a payment game, whatever
            // the flip gives.
            if (_counOfEntersOnScene == _maxCountOfSceneEneters)
            {
                SceneLoader.Instance.SwitchToScene(Scenes.DutyFreeCharacterBoughtItem);
                return 0f;
            }
            // The inherited flag comes from SetTypeOfGame, which the level controller calls during
            // its Awake.
            if (_isTwoPlusChosen)
            {
                //two plus (psy true dialog)
                if (detectorOfPsyGoALotAwayInBackScene == _psyToGoAwayInBackScene)
                {
                    SceneLoader.Instance.SwitchToScene(Scenes.DutyFreePayCardMiniGameTwoPlus);
                }
                else
                {
                    SceneLoader.Instance.SwitchToScene(Scenes.DutyFreePayMoneyMiniGameTwoPlus);
                }
            }
            else
            {
                //fiveplus (psy false dialog)
                if (detectorOfPsyGoALotAwayInBackScene == _psyToGoAwayInBackScene)
                {
                    SceneLoader.Instance.SwitchToScene(Scenes.DutyFreePayCardMiniGameFivePlus);
                }
                else
                {
                    SceneLoader.Instance.SwitchToScene(Scenes.DutyFreePayMoneyMiniGameFivePlus);
                }
            }

            return 0f;
        }
        protected sealed override void InitAndFillChainOfFunctions()
        {
            // The chain holds a single step, so loading does nothing beyond this one scene switch.
            _chainOfFunct = new DutuFreeMiniGameChain();
            _chainOfFunct.AddFunction(LoadingNextLevelLogic);
        }
    }
}
