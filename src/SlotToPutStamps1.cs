/*
 * Stamp slot for one character, named from its own GameObject name, that takes a matching stamp by
 * drag in five-plus or by tap in two-plus. On a match it locks itself, seats the stamp at its own
 * size and position, plays a win sound and blocks canvas input. After 1.3 seconds it returns the
 * stamp, fires the next character's event, hides its canvas and destroys its parent. A static
 * counter shared by all stamp slots orders the character events.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SlotToPutStamps1 : ASlot1
{
    /// <summary>
    /// Shared by every stamp slot: 0 picks the mama event, then George, Peppa and papa, and values
    /// above 3 fire none.
    /// </summary>
    public static int counterOfPassports;

    private DragableStampFivePlus1 currItem;
    private TapableStampTwoPlus1 currTapImem;
    private GraphicRaycaster raycaster;
    private RectTransform size;

    private bool isCanDragNow;
    private bool isCanTapNow;

    protected override void Awake()
    {
        size = GetComponent<RectTransform>();
        raycaster = GameObject.FindGameObjectWithTag("Canvas_").GetComponent<GraphicRaycaster>();
        isCanDragNow = true;
        isCanTapNow = true;
        SetName();
        base.Awake();
    }

    public override void OnDrop(PointerEventData eventData)
    {
        if (isCanDragNow)
        {
            currItem = eventData.pointerDrag.GetComponent<DragableStampFivePlus1>();

            if (currItem.Name == currentCharacter)
            {
                // Locks this slot; it is never unlocked, as the slot is destroyed after the delay.
                isCanDragNow = !isCanDragNow;

                currItem.transform.SetParent(transform);
                currItem.Size.sizeDelta = size.sizeDelta;
                currItem.transform.position = transform.position;

                int rand = Random.Range(0, 2);

                if (rand == 0) SoundManager1.Instanse.SoundPlay("Win");
                else SoundManager1.Instanse.SoundPlay("Win-2");

                

                raycaster.enabled = false;

                Invoke("SetNotActiveAndDestroy", 1.3f);
            }
            else 
            {
                if (!SoundManager1.Instanse.IsPlaying())
                {
                    EventsManager1.Instance.TriggerEvent("GiraffeChangeState", "IdleTalkState");
                    SoundManager1.Instanse.Play("NotYourPassport");
                }
            }
        }
    }

    public override void OnTap(AUIInteactiveObj1 item)
    {
        if (isCanTapNow)
        {
            currTapImem = item.GetComponent<TapableStampTwoPlus1>();

            if (currTapImem.Name == currentCharacter)
            {
                // StartTimer toggles the prompt's timing, and SetTimerZero restarts its count.
                isCanTapNow = !isCanTapNow;
                EventsManager1.Instance.
                    TriggerEvent("StartTimer");
                EventsManager1.Instance.
                    TriggerEvent("SetTimerZero");

                currTapImem.transform.SetParent(transform);
                currTapImem.Size.sizeDelta = size.sizeDelta;
                currTapImem.transform.position = transform.position;

                // Blocks further taps on the stamp until the delayed handler toggles it back.
                currTapImem.ChangeIsCanTap();

                int rand = Random.Range(0, 2);

                if (rand == 0) SoundManager1.Instanse.SoundPlay("Win");
                else SoundManager1.Instanse.SoundPlay("Win-2");

                raycaster.enabled = false;

                Invoke("SetNotActiveAndDestroyForTap", 1.3f);
            }
        }
    }

    protected void SetName()
    {
        int index = 1;
        char delimeter = '-';
        string[] nameAndnumber = gameObject.name.Split(delimeter);
        currentCharacter = nameAndnumber[index];
    }

    protected void SetCanvasNoActive()
    {
        // Hides the object three levels above this slot, so the slot must sit at that depth.
        GameObject obj = transform.parent.transform.parent
            .transform.parent.gameObject;
        obj.SetActive(false);
    }

    protected void LogicOfCharacterMove()
    {
        if (counterOfPassports == HippoMamaCheck)
            HippoMamaCheckLogic();
        if (counterOfPassports == GeorgeCheck)
            GeorgeCheckLogic();
        if (counterOfPassports == PeppaCheck)
            PeppaCheckLogic();
        if (counterOfPassports == HippoPapaCheck)
            HippoPapaCheckLogic();
    }

    private void SetNotActiveAndDestroy()
    {
        // The stamp is a child of this slot, so it is moved back out before the parent is
        // destroyed, which would take it along.
        currItem.GetItemToBeginState();
        currItem.PerminToDrag();
        currItem = null;
        raycaster.enabled = true;
        LogicOfCharacterMove();
        SetCanvasNoActive();
        // Incremented after the event fires, so the first completed slot sees 0 and sends the mama
        // event.
        counterOfPassports++;
        Destroy(transform.parent.gameObject);
    }

    private void SetNotActiveAndDestroyForTap()
    {
        currTapImem.PutToBeginState();
        currTapImem.ChangeIsCanTap();
        currTapImem = null;
        raycaster.enabled = true;
        LogicOfCharacterMove();
        SetCanvasNoActive();
        counterOfPassports++;
        Destroy(transform.parent.gameObject);
    }
}
