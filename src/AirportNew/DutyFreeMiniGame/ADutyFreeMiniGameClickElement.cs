/*
 * A base for tappable shop items in the duty free tap game. Every press plays a short shrink
 * punch, but the press is forwarded to the tap controller only after clicking has been enabled.
 * The element also keeps a flag that marks it as the item the player has to buy.
 */
using UnityEngine;
using AirportNew.CommonAbstractClasses;
using FenveFen;
using DG.Tweening;

namespace AirportNew.DutyFreeMiniGame
{
    public abstract class ADutyFreeMiniGameClickElement : AClickable,IClickItemInDutyFreeMiniGame
    {
        protected IDutyFreeTapMiniGameController _tapController;
        protected bool _isNeedToBuy;
        private bool _isCanClick;
        protected ADutyFreeMiniGameClickElement()
        {

        }

        protected void Awake()
        {
            // Clicks stay off until ChangeIsCanClik(true) is called, so items cannot be chosen
            // before the level enables them.
            _isCanClick = false;
        }
        public void SetIsThisItemNeedToBuy()
        {
            _isNeedToBuy = true;
        }
        public bool IsThisElementNeedToBuy()
        {
            return _isNeedToBuy;
        }
        public override void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
        {
            // Killing running tweens first keeps quick repeated taps from stacking punch scales on
            // top of each other.
            transform.DOKill();
            transform.DOPunchScale(new Vector2(-0.2f, -0.2f), 0.2f, 10, 1f);
            // The controller passed to SetTapMiniGameController must be set before clicking is
            // enabled, because this call uses it.
            if (_isCanClick)
            {
                _tapController.ReceiveClickElementAndCheckIt(this);
            }
        }
        public void SetTapMiniGameController(IDutyFreeTapMiniGameController tapController)
        {
            _tapController = tapController;
        }

        public void ChangeIsCanClik(bool state)
        {
            _isCanClick = state;
        }
    }

}
