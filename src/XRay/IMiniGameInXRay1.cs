/*
 * Contracts for the X-ray mini-game: the game is IDisposable and offers init, item return,
 * forbidden-item activation and forbidden-item info. Helper contracts run and stop prompts, place
 * a bag in the scanner, set an item and size common items by name.
 */
using UnityEngine;
using System;

namespace XRay
{
    public interface IMiniGameInXRay1 : IDisposable
    {
        void GetItemsBackAndDestroyMonoItemScript();
        void TurnOnForbiddenItemToActiveState();
        InfoAboutForbiddenThing1 GetInfoAboutForbiddenThing();
        void InitGame();
    }

    public interface IPromptsHandler1
    {
        void ExecutePrompts();
        void StopPrompts();
        void SetCurrentState();
    }

    public interface ISetBagInXRay1
    {
        void SetBagAndItemsInsideScaner(BagOnTrackRealization bagItem);
    }

    public interface ItemSettable1
    {
        void SetItem();
    }

    public interface ISizeSetter1
    {
        Vector2 GetSizeOfCommonItem(string name);
    }
}
