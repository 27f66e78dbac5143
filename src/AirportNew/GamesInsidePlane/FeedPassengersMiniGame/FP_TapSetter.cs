using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;
using AirportNew.CommonInterfaces;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using System.Collections.Generic;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    /// <summary>
    /// Base class for setting click elements for intance (adding script)
    /// </summary>
    public abstract class AFP_TapSetterHandler : ISettableItem, IFP_ClickElementGameReturnable
    {
        /// <summary>
        /// Sprite container
        /// </summary>
        protected Dictionary<FP_ProductsEnum, Sprite> _spriteDictionary;
        /// <summary>
        /// Chair container
        /// </summary>
        protected List<Chair> _chairsContainer;
        /// <summary>
        /// Container for tapable click elements
        /// </summary>
        protected List<IFPClickElement> _tapElementContainer;
        public AFP_TapSetterHandler(List<Chair> chairsContainer, Dictionary<FP_ProductsEnum, Sprite> spriteDictionary)
        {
            _chairsContainer = chairsContainer;
            _spriteDictionary = spriteDictionary;
            _tapElementContainer = new List<IFPClickElement>();
        }

        /// <summary>
        /// Set froups of elements for game
        /// </summary>
        public void SetItem()
        {
            SetScriptObjectsToItem();
        }
        /// <summary>
        /// Set script for click elements
        /// </summary>
        protected abstract void SetScriptObjectsToItem();
        /// <summary>
        /// Get container of tap elements
        /// </summary>
        /// <returns>Container of tap elements</returns>
        public List<IFPClickElement> GetTapableElements()
        {
            return _tapElementContainer;
        }
    }
    /// <summary>
    /// Class for 5 and more passengers
    /// </summary>
    public class FP_TapSetterHandlerFivePlus : AFP_TapSetterHandler
    {
        public FP_TapSetterHandlerFivePlus(List<Chair> chairsContainer, Dictionary<FP_ProductsEnum, Sprite> spriteDictionary) : base(chairsContainer, spriteDictionary)
        {

        }
        protected override void SetScriptObjectsToItem()
        {
            for (int i = 0; i < _chairsContainer.Count; i++)
            {
                FP_ClickElementFivePlus clikElement = _chairsContainer[i].gameObject.AddComponent<FP_ClickElementFivePlus>();
                clikElement.SetSpriteDictionary(_spriteDictionary);
                clikElement.SetIndex(i);
                _tapElementContainer.Add(clikElement);
            }
        }
    }
    /// <summary>
    /// Class for 2 plus passengers
    /// </summary>
    public class FP_TapSetterHandlerTwoPlus : AFP_TapSetterHandler
    {
        public FP_TapSetterHandlerTwoPlus(List<Chair> chairsContainer, Dictionary<FP_ProductsEnum, Sprite> spriteDictionary) : base(chairsContainer, spriteDictionary)
        {

        }
        protected override void SetScriptObjectsToItem()
        {
            for (int i = 0; i < _chairsContainer.Count; i++)
            {
                FP_ClickElementTwoPlus clikElement = _chairsContainer[i].gameObject.AddComponent<FP_ClickElementTwoPlus>();
                clikElement.SetSpriteDictionary(_spriteDictionary);
                clikElement.SetIndex(i);
                _tapElementContainer.Add(clikElement);
            }
        }
    }
}
