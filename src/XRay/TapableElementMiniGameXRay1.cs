/*
 * Handles items placed by a single tap: the tap locks the item, reparents it to its slot and
 * tweens it into place, and the slot's name check runs only once the tween has finished.
 */
namespace XRay{
    using DG.Tweening;
    using UnityEngine;
    using UnityEngine.EventSystems;

    //=================================================================================================================================================
	public class TapableElementMiniGameXRay1 : AMiniGameItem1, IPointerDownHandler{
        //--------------------------------------------------------------------------------------------------------------    
        //Поля
        private SlotMiniGameXRay1 slot;
        
        //**************************************************************************************************
        public void SetSlot(SlotMiniGameXRay1 slot){
            this.slot = slot;
        }
        
        
        //**************************************************************************************************
        public void OnPointerDown(PointerEventData eventData){
            // Nothing here resets the lock after a tap, so repeated taps are ignored until
            // something such as StartState turns it back on; SetSlot must have been called first.
            if(isCanDoActionsUponSubject){
                // Forbidden items move without the pickup sound.
                if(!isForbidden){
                    soundManager.Play(nameOfItem);
                }
                isCanDoActionsUponSubject = false;
                transform.SetParent(slot.transform);
                // Once reparented, anchored position zero is measured against the slot's anchors,
                // and 0.5 seconds later the slot compares names and counts.
                this.transformOfImage.DOAnchorPos(Vector2.zero, 0.5f, false).OnComplete(OnClickComplete);
            }
        }
        
        
        
        //**************************************************************************************************
        private void OnClickComplete(){
            slot.OnTap(this);
        }
    }
}
