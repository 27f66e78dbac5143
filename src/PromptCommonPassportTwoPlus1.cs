/*
 * Idle hint for the two-plus passports: while the chosen passport sits untapped and the timer is
 * enabled, it shakes that passport after every six seconds of calls. Events pick the passport by
 * name, clear it, reset the timer and toggle timing. The owner must call Execute each frame and
 * Dispose to unsubscribe.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PromptCommonPassportTwoPlus1 : IDisposable
{
    private Dictionary<string, ATap1> passports;
    private ATap1 currentSubject;
    private Tweener myTween;

    private float timer;
    private bool isCanTimer;

    public PromptCommonPassportTwoPlus1()
    {
        isCanTimer = false;
        SetToZeroTimer();
        passports = new Dictionary<string, ATap1>();
        Subscribe();
    }

    public PromptCommonPassportTwoPlus1(Dictionary<string, ATap1> passports)
    {
        isCanTimer = false;
        this.passports = passports;
        Subscribe();
    }

    public void Execute()
    {
        if (currentSubject != null)
        {
            if (!currentSubject.IsOnTap && isCanTimer)
            {
                timer += Time.deltaTime;

                if(timer >= 6f)
                {
                    // The callback uses this captured reference, so the flag is toggled back on
                    // the passport that shook even if currentSubject changes meanwhile.
                    ATap1 shakingSubject = currentSubject;
                    currentSubject.SetIsShaking();

                    myTween =
                    currentSubject.transform.DOShakeScale(0.5f, new Vector3(0.5f, 0.5f, 0), 10, 90)
                    .SetLoops(1)
                    .OnComplete(() =>
                    {
                        shakingSubject.SetIsShaking();
                    });

                    // At a 0.3 time scale the 0.5-second shake lasts about 1.7 seconds.
                    myTween.timeScale = 0.3f;
                    SetToZeroTimer();
                }
            }
        }
    }

    private void SetToZeroTimer() => timer = 0f;

    /// <summary>
    /// This is a toggle: each StartTimer event flips timing, so two events cancel out.
    /// </summary>
    private void ChangeIsCanTimer() => isCanTimer = !isCanTimer;

    private void AnnulCurrentSubject()
    {
        currentSubject = null;
        SetToZeroTimer();
    }

    public void SetSubject(string name)
    {
        // Throws if the name was never added to the collection.
        currentSubject = passports[name];
    }

    private void Subscribe()
    {
        EventsManager1 events = EventsManager1.Instance;
        events.StartListening("SetTimerZero", SetToZeroTimer);
        events.StartListening("SetCurrentPassport", SetSubject);
        events.StartListening("CurrentSubjectToNull", AnnulCurrentSubject);
        events.StartListening("StartTimer", ChangeIsCanTimer);
    }

    public void Dispose()
    {
        EventsManager1 events = EventsManager1.Instance;
        events.StopListening("SetTimerZero", SetToZeroTimer);
        events.StopListening("SetCurrentPassport", SetSubject);
        events.StopListening("CurrentSubjectToNull", AnnulCurrentSubject);
        events.StopListening("StartTimer", ChangeIsCanTimer);
        if (myTween != null && myTween.IsActive())
            myTween.Kill();
    }
}
