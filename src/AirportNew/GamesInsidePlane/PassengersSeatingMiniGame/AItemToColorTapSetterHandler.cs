/*
 * Attaches a tap component to every chair and records it. SetItem delegates to the subclass's
 * SetScriptObjectsToItem, which adds a FivePlus or TwoPlus click component to each chair's
 * GameObject, copies the chair's color onto it and appends it to the shared tap list.
 * GetTapableElements returns that list itself, not a copy, and GetActiveElements looks the
 * components up again on the chairs, so both see elements only after SetItem has run.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using System.Collections.Generic;
    using CommonInterfaces;

    public abstract class AItemToColorTapSetterHandler : ISettableItem, IClickItemPassengersSeatingMiniGameReturnable
    {
        /// <summary>
        /// Held by reference, so chairs the caller adds to its list later are seen by both loops.
        /// </summary>
        protected List<Chair> _chairsContainer;
        protected List<IClickItemInPassengersSeatingMiniGame> _tapElementContainer;


        public AItemToColorTapSetterHandler(List<Chair> chairsContainer)
        {
            _chairsContainer = chairsContainer;
            _tapElementContainer = new List<IClickItemInPassengersSeatingMiniGame>();
        }


        public List<IClickItemInPassengersSeatingMiniGame> GetTapableElements()
        {
            return _tapElementContainer;
        }

        /// <summary>
        /// Calling it twice adds a second click component to every chair and puts every chair's
        /// element into the tap list twice.
        /// </summary>
        public void SetItem()
        {
            SetScriptObjectsToItem();
        }


        public List<APassengerSeatingMiniGameClickElement> GetActiveElements()
        {
            var activeElements = new List<APassengerSeatingMiniGameClickElement>();

            for (int i = 0; i < _chairsContainer.Count; i++)
            {
                // GetComponent returns the first matching component, or null if SetItem has not
                // run, so the result has one entry per chair in chair order, possibly null.
                var element = _chairsContainer[i].GetComponent<APassengerSeatingMiniGameClickElement>();
                activeElements.Add(element);
            }


            return activeElements;
        }


        protected abstract void SetScriptObjectsToItem();
    }


    public class ItemToColorTapSetterHandlerFivePlus : AItemToColorTapSetterHandler
    {
        public ItemToColorTapSetterHandlerFivePlus(List<Chair> chairsContainer)
            : base(chairsContainer)
        {
        }


        protected override void SetScriptObjectsToItem()
        {
            for (int i = 0; i < _chairsContainer.Count; i++)
            {
                var itemTap = _chairsContainer[i].gameObject.
                    AddComponent<ClickItemPassengerSeatingMiniGameFivePlus>();

                var colorOfItem = _chairsContainer[i].GetColor();
                itemTap.SetColor(colorOfItem);

                _tapElementContainer.Add(itemTap);
            }
        }

    }


    public class ItemToColorTapSetterHandlerTwoPlus : AItemToColorTapSetterHandler
    {
        public ItemToColorTapSetterHandlerTwoPlus(List<Chair> chairsContainer)
            : base(chairsContainer)
        {
        }


        protected override void SetScriptObjectsToItem()
        {
            for (int i = 0; i < _chairsContainer.Count; i++)
            {
                var itemTap = _chairsContainer[i].gameObject.
                    AddComponent<ClickItemPassengerSeatingMiniGameTwoPlus>();

                var colorOfItem = _chairsContainer[i].GetColor();
                itemTap.SetColor(colorOfItem);

                _tapElementContainer.Add(itemTap);
            }
        }
    }
}
