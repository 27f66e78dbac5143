/*
 * Base for chair click components: each holds its chair's color and, when clicking is enabled,
 * reports itself to the tap controller from a real pointer press or from ClickAutomatic.
 * _isCanClick defaults to false, so ChangeIsCanClik(true) and SetTapMiniGameController must both
 * be called before a press does anything, and enabling clicks without a controller makes a press
 * throw.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using UnityEngine.EventSystems;
    using AirportEnums;
    using CommonAbstractClasses;

    public abstract class APassengerSeatingMiniGameClickElement : AClickable, IClickItemInPassengersSeatingMiniGame
    {
        /// <summary>
        /// Public so Unity serializes it and shows it in the inspector; SetColor writes it and
        /// GetColorOfCurentTapItem reads it.
        /// </summary>
        public ColorsEnum _colorOfCurItem;


        protected IPassengerSeatingMiniGameTapController _tapController;


        protected bool _isCanClick;


        /// <summary>
        /// Script will be added
        /// </summary>
        protected APassengerSeatingMiniGameClickElement()
        {
            
        }
        
        
        public void SetTapMiniGameController(IPassengerSeatingMiniGameTapController tapController)
        {
            _tapController = tapController;
        }
        
        
        public override void OnPointerDown(
            PointerEventData eventData)
        {
            if (_isCanClick)
            {
                _tapController.
                    ReceiveClickElementAndCheckIt(this);
            }
        }


        /// <summary>
        /// Takes the same path as a pointer press but needs no event data, so code can simulate the
        /// tap.
        /// </summary>
        public void ClickAutomatic()
        {
            if (_isCanClick)
            {
                _tapController.
                    ReceiveClickElementAndCheckIt(this);
            }
        }

        
        public void ChangeIsCanClik(bool state)
        {
            _isCanClick = state;
        }


        public void SetColor(ColorsEnum color)
        {
            _colorOfCurItem = color;
        }
        
        
        public ColorsEnum GetColorOfCurentTapItem()
        {
            return _colorOfCurItem;
        }
    }


    /// <summary>
    /// Skript will be added automatic
    /// </summary>
    public class ClickItemPassengerSeatingMiniGameFivePlus : APassengerSeatingMiniGameClickElement
    {
        public ClickItemPassengerSeatingMiniGameFivePlus()
        {
            
        }
    
    }
    
    
    /// <summary>
    /// Skript will be added automatic
    /// </summary>
    public class ClickItemPassengerSeatingMiniGameTwoPlus : APassengerSeatingMiniGameClickElement
    {
        public ClickItemPassengerSeatingMiniGameTwoPlus()
        {
            
        }
    
    }
}
