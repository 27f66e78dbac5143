/*
 * Serializable pairing of a Belt value with its UI Button.
 */
using UnityEngine.UI;

[System.Serializable]
public class ButtonBelt
{
    public Belt type;
    public Button button;
}
