/*
 * Holds the serialized chairs, applies colors and rows from a DataSalonContainer, and adds tap
 * scripts through a handler picked by the two-plus flag. SetIsTwoPlusChosen must be called before
 * the first SetTapScriptsToChairs, because the handler is created once and then kept.
 * GetTapElements and GetActiveElements cast that handler to other types. They need the handler to
 * exist and to have the matching type, since an as cast that fails gives null.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public class PassengerSeatingMiniGameChairController : ABaseController, ITypeOfGameSettable, IPassengerSeatingMiniGameChairController
    {
        [SerializeField] private List<Chair> _chairsContainer;
        private bool _isTwoPlusChosen;
        private ISettableItem _itemSetterHandler;

        public override void AssertVariables()
        {
            
        }

        public List<Chair> GetChairs()
        {
            return _chairsContainer;
        }

        public List<IClickItemInPassengersSeatingMiniGame> GetTapElements()
        {
            // The call needs the handler to implement
            // IClickItemPassengersSeatingMiniGameReturnable. Otherwise the cast yields null and
            // the call throws.
            var elements = (_itemSetterHandler as IClickItemPassengersSeatingMiniGameReturnable).GetTapableElements();
            return elements;
        }

        public List<APassengerSeatingMiniGameClickElement> GetActiveElements()
        {
            return (_itemSetterHandler as AItemToColorTapSetterHandler).GetActiveElements();
        }

        public void SetSchairsProperties(DataSalonContainer properties)
        {
            var color = properties.GetColors();
            var row = properties.GetRows();
            // The loop runs over the chairs, so the color and row arrays need at least as many
            // entries as there are chairs. With six entries from the setter, that allows up to six
            // chairs.
            for (var i = 0; i < _chairsContainer.Count; i++)
            {
                var currentColor = color[i];
                var currentRow = row[i];
                _chairsContainer[i].SetColor(currentColor);
                _chairsContainer[i].SetRow(currentRow);
            }
        }

        public void SetIsTwoPlusChosen(bool detector)
        {
            _isTwoPlusChosen = detector;
        }

        public void SetTapScriptsToChairs()
        {
            // The handler is created lazily, only once. Later changes to the flag do not replace
            // it.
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
                _itemSetterHandler = new ItemToColorTapSetterHandlerTwoPlus(_chairsContainer);
            }
            else
            {
                _itemSetterHandler = new ItemToColorTapSetterHandlerFivePlus(_chairsContainer);
            }
        }
    }
}
