/*
 * Button logic for the two-plus mode, where an event counts chosen colours and a click only needs
 * enough bags, with no colour match. It also shakes its object as an idle hint, driven by Execute
 * calls.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class TwoPlusButtonLogicController1 : AButtonLogicController
{
    private GameObject obj;
    private int countOfSelectedCollors;

    private float timer;
    private bool isCanTap;

    public TwoPlusButtonLogicController1(Vector3 scaled, Vector3 startScale,
        Transform bagTransform, BoxCollider2D collid, GameObject obj) 
        : base(scaled, startScale, bagTransform, collid)
    {
        this.obj = obj;
        countOfSelectedCollors = 0;
        isCanTap = false;
    }

    protected override void Subscribe()
    {
        EventsManager1.Instance.StartListening("TwoPlusButtonLogicController->IncrementCountOfSelectedCollors",
            IncrementCountOfSelectedCollors);
        base.Subscribe();
    }

    public override void OnPointerClick()
    {
        base.OnPointerClick();
        LogicOfScaling();

        if (!isTapeMoving)
        {
            // Too few bags flips isTapeMoving from false to true and takes the failure sound and
            // event.
            if (!countOfBagsTocollect.IsCollectedAllBags(countOfSelectedCollors))
            {
                isTapeMoving = !isTapeMoving;
                CallingOfSoundAndEvent();
                return;
            }

            isTapeMoving = !isTapeMoving;
            col.enabled = false;
            EventsLogicInTwoPlusCalling();
            // The count restarts at zero for the next round once the tape is sent.
            countOfSelectedCollors = 0;
            MoveTape();
        }
    }

    /// <summary>
    /// Uses Time.deltaTime, so it expects one call per frame. Timing pauses while isCanTap is true.
    /// After 6 seconds it sets the flag and shakes, and the shake's completion clears it, so with
    /// the 0.2 time scale a cycle is about 6 + 2.5 = 8.5 seconds.
    /// </summary>
    public void Execute()
    {
        if (!isCanTap)
        {
            timer += Time.deltaTime;

            if (timer >= 6f)
            {
                ChangeIsCanTapState();
                StartShaking();
                SetToZeroTimer();
            }
        }
    }

    private void EventsLogicInTwoPlusCalling()
    {
        EventsManager1 events = EventsManager1.Instance;
        events.TriggerEvent("DropBagSlot->ChangeisTrackMovingToTrue");
        events.TriggerEvent("DropBagSlot->ChangeIsCanSpeakNowWeCheckToFalse");
        events.TriggerEvent("TapButton->StopCarutineTapTips");
    }

    protected override void ChangeGameSettings()
    {
        bagContainer.transform.position = startPositionOfBagContainer;
        GettingOfBagItems();
        EventsManager1.Instance.TriggerEvent("SetBagValues");
    }

    private void SetToZeroTimer() => timer = 0f;

    private void StartShaking()
    {
        obj.transform.DOShakeScale(0.5f, new Vector3(0.5f, 0.5f, 0), 10, 90)
            .SetLoops(1)
            .OnComplete(ChangeIsCanTapState)
            .timeScale = 0.2f;
    }

    private void IncrementCountOfSelectedCollors() => countOfSelectedCollors++;

    /// <summary>
    /// A toggle shared by the timer and the tween callback, so each shake pairs one set with one
    /// clear.
    /// </summary>
    private void ChangeIsCanTapState() => isCanTap = !isCanTap;

    public override void Dispose()
    {
        EventsManager1.Instance.StopListening("TwoPlusButtonLogicController->IncrementCountOfSelectedCollors",
          IncrementCountOfSelectedCollors);
        base.Dispose();
    }
}
