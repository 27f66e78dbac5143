/*
 * A drag element whose begin, drag and end handlers only write a message to the Unity console. It
 * does not move anything or store any state.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using AirportNew.CommonAbstractClasses;

namespace AirportNew.DutyFreeMiniGame
{
    public class DragItemDutyFreeMiniGame : ADragable1
    {
        public DragItemDutyFreeMiniGame()
        {

        }

        /// <summary>
        /// The pointer data is ignored in all three handlers.
        /// </summary>
        public override void OnBeginDrag(PointerEventData eventData)
        {
            Debug.Log("Begin Drag");
        }

        public override void OnDrag(PointerEventData eventData)
        {
            Debug.Log("OnDrag");
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            Debug.Log("EndDrag");
        }
    }
}
