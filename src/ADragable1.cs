/*
 * Base for pointer-dragged UI items. On drag start it plays a tap sound, saves the world position
 * and stops blocking raycasts, then follows the pointer. Subclasses decide what happens on
 * release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public abstract class ADragable1 : AUIInteactiveObj1, IBeginDragHandler, IDragHandler, IEndDragHandler {
    protected bool isCanDrag;
    protected CanvasGroup canvasGroup;

    protected override void Awake() {
        base.Awake();
        isCanDrag = true;
        canvasGroup = GetComponent<CanvasGroup>();
    }

    public virtual void OnBeginDrag(PointerEventData eventData) {
        if (isCanDrag) {
            SoundManager1.Instanse.SoundPlay("Tap");
            startPosition = transform.position;
            canvasGroup.blocksRaycasts = false;
        }
    }

    public virtual void OnDrag(PointerEventData eventData) {
        if (isCanDrag)
            transform.position = eventData.position;
    }

    public abstract void OnEndDrag(PointerEventData eventData);

    /// <summary>
    /// This is a toggle, so subclasses call it in pairs to lock and later unlock dragging.
    /// </summary>
    protected void ChangeIsCanDrag() => isCanDrag = !isCanDrag;
}
