/*
 * Contract, internal to its assembly, with a read-only Pause flag and a method to run on entering
 * pause.
 */
using UnityEngine;

namespace Assets.Game._Airport_New.Scripts._Telvivik
{
    interface IPauseScene
    {
        bool Pause { get; }
        void OnPauseEnter();
    }
}
