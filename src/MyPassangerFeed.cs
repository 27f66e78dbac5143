/*
 * A passenger of the old feeding scene: wishes for one food when the stewardess reaches the row, and once
 * served gets it on the tray and is complete (the game then goes on to the next passenger).
 */
using System;
using UnityEngine;

public class MyPassangerFeed : MyPassangerBase {

    [SerializeField]
    private PersonTray _tray;

    private MyFood _wish;

    public event Action OnComplete;

    public void WishSmth(MyFood food) {
        _wish = food;
        SwitchAnimation(PersAnim.TalkSit);
    }

    public MyFood GetWish() {
        return _wish;
    }

    public void Complete() {
        _isComplete = true;
        _tray.Activate(_wish.type);
        if (OnComplete != null) OnComplete();
    }
}
