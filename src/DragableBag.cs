/*
 * Lets the player drag a bag with the mouse in the default game mode. Dragging follows the pointer
 * at the bag's own depth, pulling a bag upward out of a slot releases it, and letting go tweens it
 * back to its shelf spot or its slot spot. isCanDrag is cleared while the bag flies back and set
 * again when it lands, and the collider is off during the drag. Each drag step also tells
 * DropBagSlot to reset its timer.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class DragableBag : AGameItem, IEventSystemHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Sorting orders are 3 at rest, 4 while flying back and 5 while dragged, so the moving bag
    /// draws on top.
    /// </summary>
    private const int defaultOrder = 3;
    private const int inCommingBack = 4;
    private const int inDrag = 5;

    protected Vector3 offset;
    protected Vector3 screen;

    private BoxCollider2D col;

    public BagItem bagItem { get; private set; }

    public Vector3 startPositionInSlot { get; set; }

    public bool isInSlot { get; set; }

    public bool isCanDrag { get; set; }

    protected override void Awake()
    {
        base.Awake();
        isCanDrag = true;
        col = GetComponent<BoxCollider2D>();
        bagItem = GetComponent<BagItem>();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (isCanDrag)
        {
            EventsManager.Instance.TriggerEvent("DropBagSlot->SetTimerToZerro");
            SoundManager.Instanse.SoundPlay("TapBag");
            EventsManager.Instance.TriggerEvent("ControllerOfSounds->ChangeIsPlayerStartToDrag");
            Vector3 mousePoint = Input.mousePosition;
            // Projecting the pointer at the bag's own screen depth keeps it on its plane. Storing
            // the offset keeps the grab point under the cursor instead of snapping the bag's
            // center to it.
            float mouseDistanceFromCamera = Camera.main.WorldToScreenPoint(transform.position).z;
            Vector3 correctedMP = Camera.main.ScreenToWorldPoint(new Vector3(mousePoint.x, mousePoint.y, mouseDistanceFromCamera));
            offset = transform.position - correctedMP;
            sprite.sortingOrder = inDrag;
            col.enabled = false;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (isCanDrag)
        {
            EventsManager.Instance.TriggerEvent("DropBagSlot->SetTimerToZerro");
            Vector3 mousePoint = Input.mousePosition;
            float mouseDistanceFromCamera = Camera.main.WorldToScreenPoint(transform.position).z;
            Vector3 correctedMP = Camera.main.ScreenToWorldPoint(new Vector3(mousePoint.x, mousePoint.y, mouseDistanceFromCamera));
            transform.position = correctedMP + offset;
            if (isInSlot)
            {
                // Once the bag is dragged 1 unit or more above the slot in local space, the
                // matching chosen-bag record is removed and the bag leaves the slot. Because
                // isInSlot becomes false, this runs only once per exit.
                if (transform.localPosition.y >= 1f)
                {
                    GameOneServiceContainer.RemoveCollorAndTypeOfBag(GameOneServiceContainer.ChosenBags.Find(b => b.collor == bagItem.currentCollor && b.typeOfBag == bagItem.typeOfBag));
                    LogicOfBagItemGoOutFromSlot();
                }
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (isCanDrag)
        {
            EventsManager.Instance.TriggerEvent("DropBagSlot->SetTimerToZerro");
            EventsManager.Instance.TriggerEvent("ControllerOfSounds->ChangeIsPlayerStartToDrag");
            sprite.sortingOrder = inCommingBack;
            // The parent name decides the target: still under BagsContainer means return to the
            // shelf, and any other parent means the bag sits in a slot.
            if (transform.parent.gameObject.name == "BagsContainer")
            {
                transform.DOMove(startPositionOnShell, 0.5f).OnComplete(ChangeSortingOrder);
            }
            else if (transform.parent.gameObject.name != "BagsContainer")
            {
                // Already at local zero, so no tween is needed and the settle step runs at once.
                if(transform.localPosition != Vector3.zero)
                {
                    transform.DOMove(startPositionInSlot, 0.5f).OnComplete(ChangeSortingOrder);
                }
                else
                {
                    ChangeSortingOrder();
                }
            }
            // With a tween, this sets isCanDrag to false until ChangeSortingOrder flips it to true
            // on completion. In the no-tween branch, ChangeSortingOrder has already flipped it to
            // false, so this flips it back to true.
            isCanDrag = !isCanDrag;
        }
        // Runs even when isCanDrag was false, so the collider disabled in OnBeginDrag always comes
        // back.
        TurnOnCollider();
    }

    public override void LogicOfBagItemGoOutFromSlot()
    {
        // Back under the parent recorded in Awake; the position is not changed here.
        transform.SetParent(baseParent);
        isInSlot = false;
        EventsManager.Instance.TriggerEvent("DecrementChildCounter");
        EventsManager.Instance.TriggerEvent("FivePlusButtonLogicController->RemoveSelectedCollor", bagItem.currentCollor.ToString());
    }

    private void ChangeSortingOrder()
    {
        sprite.sortingOrder = defaultOrder;
        isCanDrag = !isCanDrag;
        TurnOnCollider();
    }

    private void TurnOnCollider()
    {
        col.enabled = true;
    }
}
