/*
 * Judges taps on passenger seats against the products currently on the table and calls back into
 * other controllers through stored delegates. A correct wish triggers joy, a like marker and a
 * like. A wrong one triggers sadness, a dislike marker, a dislike and the wrong sound. The
 * controllers register these callbacks, and the constants below index into them.
 */
using System.Collections.Generic;
using AirportNew.CommonAbstractClasses;
using System;
using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;


namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class FP_TapController : ABaseController, CommonInterfaces.IAwakable, IFP_TapController
    {
        /// <summary>
        /// Indices into _actionsOfChangeState and _actionsOfLikes. They only work if the SetAction
        /// calls arrive in the matching order; _wrongSound indexes the like list.
        /// </summary>
        private const int _joyState = 0;
        private const int _sadState = 1;
        private const int _wrongSound = 2;

        private const int _like = 0;
        private const int _disLike = 1;
        private const int _likeImage = 2;
        private const int _disLikeImage = 3;

        private List<FP_ProductsEnum> _products;
        private List<Action<int>> _actionsOfChangeState;
        private List<Action> _actionsOfLikes;

        public override void AssertVariables() { }


        /// <summary>
        /// Creates the action lists, so this must run before any SetAction call.
        /// </summary>
        public void OnAwake()
        {
            _actionsOfChangeState = new List<Action<int>>();
            _actionsOfLikes = new List<Action>();
        }
        /// <summary>
        /// Sets the product enum.
        /// </summary>
        /// <param name="products">Products.</param>
        public void SetInfoTableProducts(List<FP_ProductsEnum> products)
        {
            _products = products;
        }
        /// <summary>
        /// Receives the click element and check it on corectness.
        /// </summary>
        /// <param name="clickElement">Click element.</param>
        public void ReceiveClickElementAndCheckIt(IFPClickElement clickElement)
        {
            // A wish counts as correct if it appears anywhere in the table products; the chair
            // index passed on lets the callbacks act on that seat.
            if (_products.Contains(clickElement.GetWish()))
            {
                int index = clickElement.GetIndex();
                _actionsOfChangeState[_joyState].Invoke(index);
                _actionsOfChangeState[_likeImage].Invoke(index);
                _actionsOfLikes[_like].Invoke();
            }
            else
            {
                int index = clickElement.GetIndex();
                _actionsOfChangeState[_sadState].Invoke(index);
                _actionsOfChangeState[_disLikeImage].Invoke(index);
                _actionsOfLikes[_disLike].Invoke();
                _actionsOfLikes[_wrongSound].Invoke();
            }
        }

        public void SetAction(Action<int> action)
        {
            _actionsOfChangeState.Add(action);
        }

        public void SetAction(Action action)
        {
            _actionsOfLikes.Add(action);
        }
    }
}
