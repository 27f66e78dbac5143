/*
 * Plays Animator triggers on this object for pointer enter and exit, and lets subclasses play a
 * pressed animation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public abstract class AOnClickPreferense1 : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]
    protected Image image;
    protected Animator animator;

    /// <summary>
    /// Overrides must call base.Awake, or animator stays null and every trigger call fails.
    /// </summary>
    protected virtual void Awake()
    {
        this.animator = this.GetComponent<Animator>();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        this.animator.SetTrigger("Highlighted");
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        this.animator.SetTrigger("Normal");
    }

    protected void AnimatePressed()
    {
        // Both triggers are set at once; each stays set until an Animator transition consumes it.
        this.animator.SetTrigger("Pressed");
        this.animator.SetTrigger("Highlighted");
    }
}
