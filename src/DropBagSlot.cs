/*
 * Manages the four slots on the track that receive bags. Dragged bags arrive through OnDrop and
 * tapped bags through OnTap. Each placed bag is recorded in GameOneServiceContainer, parented into
 * the slot at the current counter index, and announced through "Speak" with the new count. When a
 * "DecrementChildCounter" event reports a removal, the remaining bags slide left into empty slots.
 * If bags sit placed with no action for 15 seconds, the "NowCheck" prompt plays and the button
 * shakes. Other components flip the track-moving and prompt flags through named events.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class DropBagSlot : MonoBehaviour, IDropHandler
{
    #region Const Fields
    /// <summary>
    /// Number of slot children read from this transform; FillArray needs at least this many
    /// children.
    /// </summary>
    private const int childCount = 4;
    private const float timeNeedToTalkPeppaAbouCheck = 15f;
    #endregion

    #region Serialazable Fields    
    [SerializeField] private BagColorAndSizeInstaller bagCounAndColorInstaller;
    [SerializeField] private GameObject buttonToScale;
    #endregion

    #region Private Fields
    private GameObject[] slots;
    private DragableBag currentBag;
    /// <summary>
    /// Also serves as the index of the next free slot, since bags fill from slot 0 and
    /// LogicToExchangeBags closes gaps.
    /// </summary>
    private int currentChildrenCounter;
    /// <summary>
    /// Seconds since the last placement, counted only while at least one bag is placed.
    /// </summary>
    private float timer;
    private bool isTrackMoving;
    private bool isCanSpeakNowWeCheck;
    #endregion

    #region Properties
    public static DropBagSlot Instance { get; private set; }
    public bool isMoveToTheEnd { get; set; }
    public int CurrentChildrenCounter
    {
        get { return currentChildrenCounter; }
        set { currentChildrenCounter = value; }
    }
    #endregion

    #region Unity Methods
    private void Awake()
    {
        // The first instance to wake keeps the static reference; later ones do not replace it.
        if(Instance == null)
        {
            Instance = this;
        }

        slots = new GameObject[childCount];
        isCanSpeakNowWeCheck = true;
        FillArray();
        Subscribe();
    }

    private void Update()
    {
        // Example: with one bag placed and 15 s without a drop, the prompt fires and the timer
        // resets, so it repeats every 15 s while isCanSpeakNowWeCheck stays true. The shake lasts
        // 1 s with strength 1 and vibrato 1, looped twice.
        if (CurrentChildrenCounter != 0)
        {
            timer += Time.deltaTime;

            if (timer >= timeNeedToTalkPeppaAbouCheck && isCanSpeakNowWeCheck)
            {
                EventOfStayWithoutActionCalling();
                buttonToScale.transform.DOShakeScale(1f, 1f, 1, 90f).SetLoops(2);
                SetTimerToZerro();
            }
        }

        if (CurrentChildrenCounter == 0)
        {
            SetTimerToZerro();
        }
    }

    private void SetTimerToZerro()
    {
        timer = 0f;
    }
    #endregion

    #region Event Handling
    private void Subscribe()
    {
        EventsManager em = EventsManager.Instance;
        em.StartListening("DecrementChildCounter", DecrementCurrChildrenCounter);
        em.StartListening("DropBagSlot->ChangeisTrackMovingToFalse", ChangeisTrackMovingToFalse);
        em.StartListening("DropBagSlot->ChangeisTrackMovingToTrue", ChangeisTrackMovingToTrue);
        em.StartListening("DropBagSlot->SetTimerToZerro", SetTimerToZerro);
        em.StartListening("DropBagSlot->ChangeIsCanSpeakNowWeCheckToTrue", ChangeIsCanSpeakNowWeCheckToTrue);
        em.StartListening("DropBagSlot->ChangeIsCanSpeakNowWeCheckToFalse", ChangeIsCanSpeakNowWeCheckToFalse);
    }
    #endregion

    /// <summary>
    /// Drop Bag Listener.
    /// </summary>    
    public void OnDrop(PointerEventData eventData)
    {
        currentBag = eventData.pointerDrag.GetComponent<DragableBag>();

        // A bag already in a slot is ignored, and no drop is accepted once all four slots hold
        // bags.
        if (!currentBag.isInSlot && CurrentChildrenCounter < childCount)
        {
            SoundManager.Instanse.SoundPlay("Bag");
            LogicOfAddingChosenBagToContainer(currentBag);
            // Must run before the increment, because it uses the counter as the slot index.
            LogicOfOnDropBag(currentBag);
            CurrentChildrenCounter++;
            AllEventsCalling();
            // Restarts the idle timer after each successful placement.
            SetTimerToZerro();
        }

        currentBag = null;
    }
    
    public void OnTap(TapableBag bag)
    {
        // The tap path is capped by the round's bag count, not by the number of slots.
        if (CurrentChildrenCounter < bagCounAndColorInstaller.NumberOfBagsToCollect)
        {
            LogicOfAddingChosenBagToContainer(bag);
            // Example: with two bags already placed, this bag goes into slots[2].
            bag.transform.SetParent(slots[CurrentChildrenCounter].transform);
            bag.transform.localPosition = new Vector3(0, 0, 0);
            EventsInTwoPlusCalling(bag.gameObject);
            bag.isCanTapBack = false;
            CurrentChildrenCounter++;
            EventsOfSpeakCalling();

            // When the last required bag is tapped, the per-frame tips stop, tap tips start and
            // the strategy's list is cleared.
            if(CurrentChildrenCounter == bagCounAndColorInstaller.NumberOfBagsToCollect)
            {
                EventsOfCarutinesLogicCalling();
            }
        }
    }

    public bool IsChildrenCounterMatchNumberOfBagsToCollect()
    {
        return CurrentChildrenCounter == bagCounAndColorInstaller.NumberOfBagsToCollect;
    }

    private void LogicOfOnDropBag(DragableBag currentBag)
    {
        currentBag.transform.SetParent(slots[CurrentChildrenCounter].transform);
        currentBag.transform.localPosition = new Vector3(0, 0, 0);
        // Stores the world position so the bag can be returned to its slot later.
        currentBag.startPositionInSlot = currentBag.transform.position;
        currentBag.isInSlot = true;
    }

    private void LogicOfAddingChosenBagToContainer(TapableBag bag)
    {
        var bagItem = bag.GetComponent<BagItem>();
        GameOneServiceContainer.AddCollorAndTypeOfBag(bagItem.currentCollor, bagItem.typeOfBag);
    }

    private void LogicOfAddingChosenBagToContainer(DragableBag bag)
    {
        var bagItem = bag.GetComponent<BagItem>();
        GameOneServiceContainer.AddCollorAndTypeOfBag(bagItem.currentCollor, bagItem.typeOfBag);
    }

    private void AllEventsCalling()
    {
        // Reads currentBag, which OnDrop clears only after this call returns.
        EventsManager.Instance.TriggerEvent("FivePlusButtonLogicController->AddSelectedCollor", currentBag.bagItem.currentCollor.ToString());
        EventsOfSpeakCalling();
    }

    private void EventsOfSpeakCalling()
    {
        // The new count, converted to a string, serves as the voice key.
        EventsManager.Instance.TriggerEvent("Speak", CurrentChildrenCounter.ToString());
        EventsManager.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");
    }

    private void EventsOfCarutinesLogicCalling()
    {
        var em = EventsManager.Instance;
        em.TriggerEvent("DragBagsController->StopCoroutineTwoPlus");
        em.TriggerEvent("TapButton->StartCarutineTapTips");
        em.TriggerEvent("TwoPlusStartLogic->ClearList");
    }

    private void EventOfStayWithoutActionCalling()
    {
        SoundManager.Instanse.Play("NowCheck");
        EventsManager.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");
    }

    private void EventsInTwoPlusCalling(GameObject obj)
    {
        var em = EventsManager.Instance;
        em.TriggerEvent("TwoPlusButtonLogicController->IncrementCountOfSelectedCollors");
        em.ObjectSender.TriggerEvent("TwoPlusStartLogic->DeleteBagFromList", obj);
        em.TriggerEvent("TwoPlusStartLogic->SetToZeroTimer");
    }

    private void FillArray()
    {
        for (int i = 0; i < childCount; i++)
        {
            slots[i] = transform.GetChild(i).gameObject;
        }
    }

    private void DecrementCurrChildrenCounter()
    {
        CurrentChildrenCounter--;

        // Announces the remaining count only while the track is not moving.
        if (CurrentChildrenCounter > 0 && !isTrackMoving)
        {
            EventsManager.Instance.TriggerEvent("Speak", CurrentChildrenCounter.ToString());
            EventsManager.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");
        }

        // Gaps are closed unless bags are moving to the end.
        if (CurrentChildrenCounter > 0 && !isMoveToTheEnd)
        {
            LogicToExchangeBags();
        }
    }

    private void LogicToExchangeBags()
    {
        for (int i = 0; i < childCount; i++)
        {
            // The i != 3 check keeps slots[i + 1] in range. Reparenting happens at once, so one
            // pass closes a gap left to right: with slots [empty, A, B, empty], i=0 moves A into
            // slot 0, then i=1 finds slot 1 empty and moves B into it.
            if (i != 3 && slots[i].transform.childCount == 0 && slots[i + 1].transform.childCount == 1)
            {
                var item = slots[i + 1].transform.GetChild(0).gameObject.GetComponent<DragableBag>();
                // Dragging is disabled during the one-second move. The callback then snaps the bag
                // into place, saves its new start position and re-enables dragging.
                item.isCanDrag = false;
                item.transform.SetParent(slots[i].transform);
                item.transform.DOMove(slots[i].transform.position, 1).OnComplete(() =>
                {
                    item.transform.localPosition = new Vector3(0, 0, 0);
                    item.startPositionInSlot = item.transform.position;
                    item.isCanDrag = true;
                    item = null;
                });
            }
        }
    }

    private void ChangeisTrackMovingToFalse()
    {
        isTrackMoving = false;
    }

    private void ChangeisTrackMovingToTrue()
    {
        isTrackMoving = true;
    }

    private void ChangeIsCanSpeakNowWeCheckToTrue()
    {
        isCanSpeakNowWeCheck = true;
    }

    private void ChangeIsCanSpeakNowWeCheckToFalse()
    {
        isCanSpeakNowWeCheck = false;
    }

    #region Destroy Method
    private void OnDestroy()
    {
        EventsManager em = EventsManager.Instance;
        em.StopListening("DecrementChildCounter", DecrementCurrChildrenCounter);
        em.StopListening("DropBagSlot->ChangeisTrackMovingToFalse", ChangeisTrackMovingToFalse);
        em.StopListening("DropBagSlot->ChangeisTrackMovingToTrue", ChangeisTrackMovingToTrue);
        em.StopListening("DropBagSlot->SetTimerToZerro", SetTimerToZerro);
        em.StopListening("DropBagSlot->ChangeIsCanSpeakNowWeCheckToTrue", ChangeIsCanSpeakNowWeCheckToTrue);
        em.StopListening("DropBagSlot->ChangeIsCanSpeakNowWeCheckToFalse", ChangeIsCanSpeakNowWeCheckToFalse);

        // setting null
        if(Instance == this)
        {
            Instance = null;
        }
    }
    #endregion
}
