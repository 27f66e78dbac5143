/*
 * Tappable stamp that finds its slot by the tag Slot plus its Name, and restores its parent, local
 * position and size when the slot gives it back.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TapableStampTwoPlus1 : ATap1, IPointerDownHandler
{
    private ASlot1 currentClot;

    private Vector2 startSize;
    public RectTransform Size { get; set; }

    private bool isCanTap;

    protected override void Awake()
    {
        base.Awake();
        currentClot = GameObject.FindGameObjectWithTag("Slot" + Name).GetComponent<SlotToPutStamps1>();
        Size = GetComponent<RectTransform>();
        startSize = Size.sizeDelta;
        startParent = transform.parent;
        // Stores the local position, not the world position, to match PutToBeginState.
        startPosition = transform.localPosition;
        isCanTap = true;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        SoundManager1.Instanse.SoundPlay("Tap-2");

        if (isCanTap &&
            ServiceContainer1.CurrentPassportName == Name
            &&!isShaking)
            currentClot.OnTap(this);

        // After a successful tap the slot has cleared isCanTap. So this rebuke runs only when the
        // tap was not forwarded or the slot refused it, and no sound is playing.
        if (!isShaking && isCanTap &&
            !SoundManager1.Instanse.IsPlaying())
        {
            EventsManager1.Instance.TriggerEvent("GiraffeChangeState", "IdleTalkState");
            SoundManager1.Instanse.Play("NotYourPassport");
        }
    }

    public void PutToBeginState()
    {
        transform.SetParent(startParent);
        transform.localPosition = startPosition;
        Size.sizeDelta = startSize;
    }

    public void ChangeIsCanTap()
    {
        isCanTap = !isCanTap;
    }
}
