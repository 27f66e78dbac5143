// Stand-in for UnityEngine.UI and CanvasGroup (Unity engine UI): components hold their values; a pointer click on a
// Button invokes onClick and on a Toggle flips isOn, unless it or an enclosing enabled CanvasGroup is not interactable.
using System;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true, blocksRaycasts = true;
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Image : Graphic
    {
        [SerializeField] float m_FillAmount = 1;
        public Sprite sprite;
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
        public void SetNativeSize()
        {
            if (sprite != null) rectTransform.sizeDelta = sprite.pixelSize;
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class GraphicRaycaster : MonoBehaviour { }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        internal bool Usable =>
            isActiveAndEnabled && interactable && GetComponentsInParent<CanvasGroup>().All(g => !g.enabled || g.interactable);
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        [NonSerialized] ButtonClickedEvent m_OnClick;
        public ButtonClickedEvent onClick { get => m_OnClick ??= new ButtonClickedEvent(); set => m_OnClick = value; }
        /// <summary>
        /// Unity's Button and Toggle act only on a left-button click; this stub ignores eventData
        /// and acts on any click.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (Usable) onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] bool m_IsOn;
        [NonSerialized] ToggleEvent m_OnValueChanged;
        public ToggleEvent onValueChanged { get => m_OnValueChanged ??= new ToggleEvent(); set => m_OnValueChanged = value; }
        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (Usable) isOn = !isOn;
        }
    }

    public class Slider : Selectable
    {
        [SerializeField] float m_Value;
        /// <summary>
        /// Here value is clamped to 0..1, while Unity's Slider clamps to its minValue..maxValue,
        /// which default to 0..1.
        /// </summary>
        public float value { get => m_Value; set => m_Value = Mathf.Clamp01(value); }
    }
}
