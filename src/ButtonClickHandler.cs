/*
 * Base for buttons that sends clicks to the overridable OnButtonClick; subclasses overriding Awake
 * must call it to keep this setup.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ButtonClickHandler : MonoBehaviour
{
    protected Button button;
    protected RectTransform rectTransform;
    public bool center_pivot = true;

    protected virtual void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        button = GetComponent<Button>();
        button.onClick.AddListener(OnButtonClick);

        Animator anim = GetComponent<Animator>();
        if(anim != null)
        {
            // Unscaled time keeps button animations running while Time.timeScale is zero.
            anim.updateMode = AnimatorUpdateMode.UnscaledTime;
        }

        if(center_pivot)
        {
            rectTransform.pivot = Vector2.one * 0.5f;
        }
    }

    protected virtual void OnButtonClick()
    {
    }
}
