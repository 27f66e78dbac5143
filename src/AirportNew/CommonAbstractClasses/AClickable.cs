/*
 * Abstract interacting element that receives EventSystem pointer-down events; subclasses implement
 * OnPointerDown.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace AirportNew.CommonAbstractClasses
{
    public abstract class AClickable : AInteractingElement, IPointerDownHandler
    {
        public abstract void OnPointerDown(PointerEventData eventData);
    }
}
