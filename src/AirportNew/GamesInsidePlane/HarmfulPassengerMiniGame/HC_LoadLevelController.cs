/*
 * Finishes the scene by updating progress in PlayerPrefs and switching to the map scene.
 * LoadingNextLevelLogic is placed as the only link of an InsidePlaneChain. LoadNextLevel starts
 * the base class coroutine LoadingLevelActions, which runs that chain.
 */
using AirportNew.CommonAbstractClasses;
using Assets.Game._Airport_New.Scripts._Telvivik;
using FenveFen;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    public class HC_LoadLevelController: ABaseLoadNextLevelController
    {
        /// <summary>
        /// The progress value this scene stands for. Stored progress is raised to at least 8.
        /// </summary>
        private int _currentLvl = 8;

        public HC_LoadLevelController(): base()
        {

        }

        public override void AssertVariables()
        {
            
        }

        protected override void InitAndFillChainOfFunctions()
        {
            _chainOfFunct = new InsidePlaneChain();
            _chainOfFunct.AddFunction(() => LoadingNextLevelLogic());
        }

        protected override float LoadingNextLevelLogic()
        {
            float time = 0f;
            // Hands on as the old controller of this scene does: the progress raised to this level, then the map.
            if (PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE) < _currentLvl)
                PlayerPrefs.SetInt(Airport3Parameters.SCENES_GAMES_COMPLETE, _currentLvl);

            // This check runs after the raise. When progress equals the total number of games, the
            // after-complete counter goes up by one, for example from 2 to 3. It goes up again on
            // every later visit while progress still matches.
            if (PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE) == MinigamesLoader.CurrentGamesAmount)
                PlayerPrefs.SetInt(Airport3Parameters.SCENES_AFTER_COMPLETE, PlayerPrefs.GetInt(Airport3Parameters.SCENES_AFTER_COMPLETE) + 1);

            SceneLoader.Instance.SwitchToScene(Scenes.Map, SceneLoader.TransitionMethod.Default);

            return time;
        }

        public override void LoadNextLevel()
        {
            StartCoroutine(LoadingLevelActions());
        }
    }
}
