/*
 * Draggable stamp that remembers its parent, world position and size, so a slot can take it over
 * and later restore it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class DragableStampFivePlus1 : ADragable1 {
   
    private Vector2 startSize;
    public RectTransform Size { get; set; }

    protected override void Awake()
    {
        base.Awake();
        startParent = transform.parent;
        startPosition = transform.position;
        Size = GetComponent<RectTransform>();
        startSize = Size.sizeDelta;
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (isCanDrag)
        {
            LogicOfGoBack();
        }
    }

    public void GetItemToBeginState()
    {
        transform.SetParent(startParent);

        transform.position = startPosition;
        Size.sizeDelta = startSize;
    }
    public void PerminToDrag() => ChangeIsCanDrag();

    private void LogicOfGoBack()
    {
        // Dragging stays locked here. It is unlocked either by the tween below, or by the slot
        // through PerminToDrag when the slot reparented the stamp during the drop, which the
        // EventSystem processes before end drag.
        ChangeIsCanDrag();

        if (transform.parent == startParent)
        {
            transform.DOMove(startPosition, 0.5f, false).
                OnComplete(ChangeIsCanDrag);
        }

        canvasGroup.blocksRaycasts = true;
    }
}
