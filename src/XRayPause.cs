/*
 * Scene pause toggle. Awake registers the instance and clears the static flag. Each OnPauseEnter
 * flips the flag and passes the new value to TrackController1.SetTweener on the same object.
 */
using Assets.Game._Airport_New.Scripts._Telvivik;
using UnityEngine;
using XRay;

public class XRayPause : MonoBehaviour, IPauseScene
{
    public static XRayPause Instance;
    private static bool _isPaused;

    void Awake()
    {
        Instance = this;
        _isPaused = false;
    }

    #region Implementation of IPauseScene

    public bool Pause { get { return _isPaused; } }
    public void OnPauseEnter()
    {
        _isPaused = !_isPaused;
        GetComponent<TrackController1>().SetTweener(_isPaused);
    }

    #endregion
}
