/*
 * A tap-driven bag for two-plus mode: unless it is shaking or tapping back is blocked, a tap marks
 * it as tapped and hands it to DropBagSlot.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TapableBag : AGameItem, IEventSystemHandler, IPointerDownHandler
{
    public bool IsShaking { get; set; }

    public bool IsOnTap { get; set; }

    public bool isCanTapBack { get; set; }

    protected override void Awake()
    {
        base.Awake();
        isCanTapBack = true;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!IsShaking && isCanTapBack)
        {
            EventsManager.Instance.TriggerEvent("ControllerOfSounds->ChangeIsPlayerStartToDrag");
            IsOnTap = true;
            DropBagSlot.Instance.OnTap(this);
        }
    }

    public override void LogicOfBagItemGoOutFromSlot()
    {
        // Resets the slot's counter to 0 only when it equals the number of bags to collect, then
        // returns the bag to its original parent.
        if (DropBagSlot.Instance.IsChildrenCounterMatchNumberOfBagsToCollect())
        {
            DropBagSlot.Instance.CurrentChildrenCounter = 0;
        }
        transform.SetParent(baseParent);
    }

}
