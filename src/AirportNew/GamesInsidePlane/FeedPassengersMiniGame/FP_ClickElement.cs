using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;
using AirportNew.CommonAbstractClasses;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    /// <summary>
    /// Base flags class that could be touched
    /// </summary>
    public class AFPClickElement : AClickable, IFPClickElement
    {
        /// <summary>
        /// container for sprites
        /// </summary>
        private Dictionary<FP_ProductsEnum, Sprite> _spriteDictionary;
        /// <summary>
        /// tap controller which is recieve click
        /// </summary>
        private IFP_TapController _tapController;
        /// <summary>
        /// current passenger wish
        /// </summary>
        private FP_ProductsEnum _currentWish;
        /// <summary>
        /// index
        /// </summary>
        private int _index;
        /// <summary>
        /// if true - can click
        /// </summary>
        protected bool _isCanClick;
        public AFPClickElement ()
        {
        }
        /// <summary>
        /// Methond that call if click was did
        /// </summary>
        /// <param name="eventData"></param>
        public override void OnPointerDown(PointerEventData eventData)
        {
            if (_isCanClick)
            {
                Debug.Log("Click");
                _isCanClick = false;
                _tapController.ReceiveClickElementAndCheckIt(this);
            }
        }
        /// <summary>
        /// Set container of flags(products)
        /// </summary>
        /// <param name="spriteDictionary"></param>
        public void SetSpriteDictionary(Dictionary<FP_ProductsEnum, Sprite> spriteDictionary)
        {
            _spriteDictionary = spriteDictionary;
        }
        /// <summary>
        /// Get passenger wish
        /// </summary>
        /// <returns>wish item in flag</returns>
        public FP_ProductsEnum GetWish()
        {
            return _currentWish;
        }
        /// <summary>
        /// Ger plbbenger index
        /// </summary>
        /// <returns>index</returns>
        public int GetIndex()
        {
            return _index;
        }
        /// <summary>
        /// Set passenger wish
        /// </summary>
        /// <param name="wish"></param>
        public void SetWish(FP_ProductsEnum wish)
        {
            _currentWish = wish;
        }
        /// <summary>
        /// Set click controller
        /// </summary>
        /// <param name="tapContorller"></param>
        public void SetTapMiniGameController(IFP_TapController tapContorller)
        {
            _tapController = tapContorller;
        }
        /// <summary>
        /// Change is can clik variable
        /// </summary>
        /// <param name="detector"></param>
        public void ChangeIsCanClik(bool detector)
        {
            _isCanClick = detector;
        }

        /// <summary>
        /// Retruns the sprite that indicates the curent wish
        /// </summary>
        /// <returns></returns>
        public Sprite GetSpriteOfWish()
        {
            Sprite resultSprite = _spriteDictionary[_currentWish];
            return resultSprite;
        }
        /// <summary>
        /// Set index
        /// </summary>
        /// <param name="index"></param>
        public void SetIndex(int index)
        {
            _index = index;
        }
    }
    /// <summary>
    /// Click element for 5 and more people
    /// </summary>
    public class FP_ClickElementFivePlus : AFPClickElement
    {
        public FP_ClickElementFivePlus()
        {
        }
    }
    /// <summary>
    /// Click element for 2 or more people
    /// </summary>
    public class FP_ClickElementTwoPlus : AFPClickElement
    {
        public FP_ClickElementTwoPlus()
        {
        }
    }
}
