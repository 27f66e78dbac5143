/*
 * Level-loading controller for the feeding mini-game. LoadNextLevel starts the base class's
 * loading coroutine over a chain whose only link, LoadingNextLevelLogic, does no work and returns
 * zero seconds.
 */
using UnityEngine;
using FenveFen;
using AirportNew.CommonAbstractClasses;
using Zenject;
using AirportNew.CommonInterfaces;
using AirportNew.GamesInsidePlane.FeedPassengersMiniGame;
using AirportNew.GamesInsidePlane;


public class FP_LoadLevelController : ABaseLoadNextLevelController
{
    public override void AssertVariables() { }

    public override void LoadNextLevel()
    {
        StartCoroutine(LoadingLevelActions());
    }

    protected override void InitAndFillChainOfFunctions()
    {
        _chainOfFunct = new InsidePlaneChain();
        _chainOfFunct.AddFunction(this.LoadingNextLevelLogic);
    }

    /// <summary>
    /// Returns 0 so the chain moves on without waiting.
    /// </summary>
    protected override float LoadingNextLevelLogic()
    {
        var time = 0f;

        return time;
    }
}
