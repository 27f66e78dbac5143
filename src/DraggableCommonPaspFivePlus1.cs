/*
 * Passport that, whatever it was dropped on, tweens back to its drag start over 0.5 seconds, with
 * dragging locked until the tween ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class DraggableCommonPaspFivePlus1 : ADragable1
{
    public override void OnEndDrag(PointerEventData eventData)
    {
        if (isCanDrag)
        {
            ChangeIsCanDrag();

            transform.DOMove(startPosition, 0.5f, false).
                OnComplete(ChangeIsCanDrag);

            GetComponent<CanvasGroup>().blocksRaycasts = true;
        }
    }
}
