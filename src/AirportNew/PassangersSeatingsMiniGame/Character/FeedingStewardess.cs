/*
 * Stewardess who pushes a trolley. She sets her facing flag directly and starts the trolley
 * animator's Move trigger. StopAllMoving pauses her current tween.
 */
using DG.Tweening;
using UnityEngine;

namespace AirportNew.PassangersSeatingsMiniGame.Character
{
    public class FeedingStewardess : Stewardess
    {
        [SerializeField]
        private Animator _animatorOfTrolley;

        public void SetFacingRight()
        {
            _isFacingRight = true;
        }

        public void SetFacingLeft()
        {
            _isFacingRight = false;
        }

        public void StartMoveTrolleyAnimat()
        {
            _animatorOfTrolley.SetTrigger("Move");
        }

        public void IdleTrolleyAnimat()
        {
        }

        public void StopAllMoving()
        {
            IdleTrolleyAnimat();
            // Pausing keeps the tween so it can be resumed later, instead of killing it.
            _tweener.Pause();
        }
    }
}
