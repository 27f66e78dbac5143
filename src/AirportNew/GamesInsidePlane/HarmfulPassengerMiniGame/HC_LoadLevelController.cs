using AirportNew.CommonAbstractClasses;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    public class HC_LoadLevelController: ABaseLoadNextLevelController
    {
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

            return time;
        }

        public override void LoadNextLevel()
        {
            StartCoroutine(LoadingLevelActions());
        }
    }
}
