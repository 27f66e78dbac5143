/*
 * A passenger of the old harmful-client scene: rings the call alarm over the seat (the very harmful one
 * lights the other lamp), wishes for one item when the stewardess comes, and is complete once served.
 */
using System;
using UnityEngine;

public class MyPassangerHarmful : MyPassangerBase {

    [SerializeField]
    private Alarm _alarm;

    private bool _isVeryHarmful;

    private bool _isHarmful;

    private ItemSet _wish;

    public event Action OnComplete;

    public void Alarm() {
        _alarm.ActivateAlarm(true, _isVeryHarmful);
    }

    public Alarm GetAllarm() {
        return _alarm;
    }

    public bool IsVeryHarmful() {
        return _isVeryHarmful;
    }

    public void SetVeryHarmful(bool detector) {
        _isVeryHarmful = detector;
    }

    public void SetHarmful(bool detector) {
        _isHarmful = detector;
    }

    public void WishSmth(ItemSet item) {
        _wish = item;
        SwitchAnimation(PersAnim.TalkSit);
    }

    public ItemSet GetWish() {
        return _wish;
    }

    public void Complete() {
        _isComplete = true;
        if (OnComplete != null) OnComplete();
    }
}
