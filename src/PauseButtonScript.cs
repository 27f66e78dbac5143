/*
 * Button that toggles a static pause flag; the flag is shared by every instance and can be read or
 * set through Pause.
 */
using UnityEngine;

[RequireComponent(typeof(UnityEngine.UI.Button))]
public class PauseButtonScript : ButtonClickHandler
{
    private static bool _isPaused;

    public static bool Pause { get { return _isPaused; } set { _isPaused = value; } }

    protected override void OnButtonClick()
    {
        _isPaused = !_isPaused;
    }
}
