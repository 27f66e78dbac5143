/*
 * Plays a click sound and a 10-unit vibration when its Button is clicked or, without a Button,
 * whenever its Toggle changes either way.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonClickSound : MonoBehaviour {

    string ClickSound = "Button - Click";

    /// <summary>
    /// Hides Component.enabled under the same name, so clearing it silences clicks without
    /// disabling the component.
    /// </summary>
    [HideInInspector]
    public new bool enabled = true;

    void Awake ()
    {
        Button button = GetComponent<Button>();
        if (button)
            button.onClick.AddListener(() => PlayOnCLick());
        else
        {
            Toggle toggle = GetComponent<Toggle>();
            if (toggle)
                toggle.onValueChanged.AddListener((param) => PlayOnCLick());
        }
    }

    void PlayOnCLick()
    {
        if (enabled)
        {
            AudioController.PlaySound(ClickSound, AudioController.StreamGroup.FX, 1, false, 1);
            Vibration.Vibrate(10);
        }
    }
}
