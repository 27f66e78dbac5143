/*
 * Button logic for the five-plus mode, where colour events keep a list of the chosen bag colours
 * and the colour this round wants. A click first resets the bag slot's timer and runs the base
 * click and scaling. When the tape is idle, an empty list does nothing. Too few bags or a colour
 * mismatch takes the failure path. A match disables the collider, raises the moving events and
 * moves the tape.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class FivePlusButtonLogicController1 : AButtonLogicController
{
    public string currentCollor { get; set; }
    private List<string> selectedCollors;
    private bool isCollorsMatch;

    public FivePlusButtonLogicController1(Vector3 scaled, Vector3 startScale, 
        Transform bagTransform, BoxCollider2D collid) 
        : base(scaled, startScale, bagTransform, collid)
    {
        selectedCollors = new List<string>();
    }

    public override void OnPointerClick()
    {
        EventsManager1.Instance.TriggerEvent("DropBagSlot->SetTimerToZerro");
        base.OnPointerClick();
        LogicOfScaling();

        if (!isTapeMoving)
        {
            if (selectedCollors.Count == 0)
            {
                return;
            }

            // Any failed check flips isTapeMoving from false to true before the failure sound and
            // event, just as a success does.
            if (!countOfBagsTocollect.IsCollectedAllBags(selectedCollors.Count))
            {
                isTapeMoving = !isTapeMoving;
                CallingOfSoundAndEvent();
                return;
            }

            FindIfCollorsMatch();

            if (isCollorsMatch)
            {
                isTapeMoving = !isTapeMoving;
                col.enabled = false;
                EventsLogicInFivePlusCalling();
                MoveTape();
            }
            else
            {
                isTapeMoving = !isTapeMoving;
                CallingOfSoundAndEvent();
            } 
        }
    }

    private void AddSelectedCollor(string collor) => selectedCollors.Add(collor);

    /// <summary>
    /// List.Remove drops only the first equal entry, so a colour added twice needs two removals.
    /// </summary>
    private void DeleteSelectedCollor(string collor) => selectedCollors.Remove(collor);

    protected override void Subscribe()
    {
        EventsManager1 events = EventsManager1.Instance;
        events.StartListening("FivePlusButtonLogicController->AddSelectedCollor", AddSelectedCollor);
        events.StartListening("FivePlusButtonLogicController->RemoveSelectedCollor", DeleteSelectedCollor);
        events.StartListening("FivePlusButtonLogicController->SetCurrentGameCollor", SetCurrentGameCollor);
        base.Subscribe();
    }

    private void FindIfCollorsMatch()
    {
        // In the Different mode any colours pass once the total count is accepted.
        if (currentCollor == "Different" && countOfBagsTocollect.IsCollectedAllBags(selectedCollors.Count))
        {
            isCollorsMatch = true;
            return;
        }

        // Otherwise only entries equal to the round's colour count: with Red wanted and Red, Red,
        // Blue chosen, 2 is passed to the same bag check.
        int count = 0;

        foreach (var item in selectedCollors)
        {
            if (currentCollor == item) count++;
        }

        isCollorsMatch = countOfBagsTocollect.IsCollectedAllBags(count) ? true : false;
    }

    private void EventsLogicInFivePlusCalling()
    {
        EventsManager1 events = EventsManager1.Instance;
        events.TriggerEvent("DropBagSlot->ChangeisTrackMovingToTrue");
        events.TriggerEvent("DropBagSlot->ChangeIsCanSpeakNowWeCheckToFalse");
    }

    protected override void ChangeGameSettings()
    {
        bagContainer.transform.position = startPositionOfBagContainer;
        GettingOfBagItems();
        EventsManager1.Instance.TriggerEvent("SetBagValues");
    }

    private void SetCurrentGameCollor(string collor) => currentCollor = collor;

    public override void Dispose()
    {
        EventsManager1 events = EventsManager1.Instance;
        events.StopListening("FivePlusButtonLogicController->AddSelectedCollor", AddSelectedCollor);
        events.StopListening("FivePlusButtonLogicController->RemoveSelectedCollor", DeleteSelectedCollor);
        events.StopListening("FivePlusButtonLogicController->SetCurrentGameCollor", SetCurrentGameCollor);
        base.Dispose();
    }
}
