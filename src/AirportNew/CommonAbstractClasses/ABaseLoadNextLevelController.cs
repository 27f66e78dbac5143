/*
 * Base for controllers that load the next level by running a chain of timed steps. Awake creates
 * the level loader and calls InitAndFillChainOfFunctions, where subclasses build _chainOfFunct.
 * LoadingLevelActions then runs that chain as a coroutine, and SetTypeOfGame stores a flag for
 * subclasses to read.
 */
using System.Collections;
using AirportNew.CommonInterfaces;
using AirportNew.ImitationMainScenesLevelLoader;
using UnityEngine;

namespace AirportNew.CommonAbstractClasses
{
    public abstract class ABaseLoadNextLevelController : ABaseController, ILoadLevelController
    {

        protected bool _isTwoPlusChosen;
        protected MiniGamesAndImitationMainScenesLevelLoader _loader;
        protected ITransitional _transitional;
        protected AChainOfFunctions _chainOfFunct;

        public abstract void LoadNextLevel();

        protected abstract void InitAndFillChainOfFunctions();

        protected abstract float LoadingNextLevelLogic();

        protected virtual void Awake()
        {
            // Subclasses that override Awake must call this base version, since the chain is
            // filled here.
            _loader = new MiniGamesAndImitationMainScenesLevelLoader();
            InitAndFillChainOfFunctions();
        }

        public void SetTypeOfGame(bool detector)
        {
            _isTwoPlusChosen = detector;
        }

        protected IEnumerator LoadingLevelActions()
        {
            while (!_chainOfFunct.IsAllLinksOfChainExecuted())
            {
                // Each link returns the seconds to wait before the next link runs; for example,
                // links returning 1 and 0.5 finish after 1.5 seconds.
                float time = _chainOfFunct.ExecuteLinkOfChainAndPrepareNextLink();
                yield return new WaitForSeconds(time);
            }
            // The chain is dropped when done, so starting this coroutine again without building a
            // new chain throws NullReferenceException.
            _chainOfFunct = null;
        }
    }
}
