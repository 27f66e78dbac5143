/*
 * Disposable strategy for a game type that starts, executes and reports how many bags to collect.
 */
using System;
using AirPortNew.DeveloperScene;

public interface IGameTypeStrategy1 : IDisposable
{
    void StartLogic();
    void Execute();

    int GetCountOfBagsToCollect();
}
