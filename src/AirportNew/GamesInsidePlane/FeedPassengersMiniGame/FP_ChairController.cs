/*
 * The chairs of the feeding scene: colours their backrests as the seating scene left them and puts on each
 * chair the click element (two-plus or five-plus) that takes the player's tap on that passenger.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums;
using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class FP_ChairController : ABaseController, IAwakable, IFP_ChairController
    {
        [SerializeField] private List<Chair> _chairsContainer;
        private bool _isTwoPlusChosen;
        private Dictionary<FP_ProductsEnum, Sprite> _spriteDictionary;
        private ISettableItem _itemSetterHandler;

        public override void AssertVariables()
        {

        }

        public void OnAwake()
        {
            // Forwards OnAwake to each chair in list order.
            for (int i = 0; i < _chairsContainer.Count; i++)
            {
                _chairsContainer[i].OnAwake();
            }
        }

        public List<Chair> GetChairs()
        {
            return _chairsContainer;
        }

        public List<IFPClickElement> GetTapElements()
        {
            // Reads the handler that SetTapScriptsToChairs creates, so that method must run before
            // this one.
            var elements = (_itemSetterHandler as IFP_ClickElementGameReturnable).GetTapableElements();
            return elements;
        }

        public void SetColorToChairs(ColorsEnum[] colors)
        {
            // Colours are applied by index. There must be no more colours than chairs, and chairs
            // past the end of the array keep their current colour.
            for (int i = 0; i < colors.Length; i++)
            {
                _chairsContainer[i].SetColor(colors[i]);
            }
        }

        public void SetSpriteDictionary(Dictionary<FP_ProductsEnum, Sprite> spriteDictionary)
        {
            _spriteDictionary = spriteDictionary;
        }

        public void SetIsTwoPlusChosen(bool detector)
        {
            _isTwoPlusChosen = detector;
        }

        public void SetTapScriptsToChairs()
        {
            // The handler is made once and reused. SetIsTwoPlusChosen and SetSpriteDictionary must
            // be called before the first call, because later changes to them do not reach the
            // handler that already exists.
            if (_itemSetterHandler == null)
            {
                InitItemHandler();
            }
            _itemSetterHandler.SetItem();
        }

        private void InitItemHandler()
        {
            if (_isTwoPlusChosen)
            {
                _itemSetterHandler = new FP_TapSetterHandlerTwoPlus(_chairsContainer, _spriteDictionary);
            }
            else
            {
                _itemSetterHandler = new FP_TapSetterHandlerFivePlus(_chairsContainer, _spriteDictionary);
            }
        }
    }
}
