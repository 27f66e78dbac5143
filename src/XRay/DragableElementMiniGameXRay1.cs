/*
 * Drag-and-drop for one mini-game item. OnBeginDrag lifts the item under the sorting panel and
 * starts a scale prompt on its slot's image, and OnDrag keeps it beside the pointer. Unity's event
 * system then calls the slot's OnDrop before OnEndDrag: the slot either seats and locks the item,
 * or OnEndDrag flies it back. The inherited flags isCanDoActionsUponSubject and isMoving gate
 * every step. SetSlotAndInsideVariables and SetTmpCrutchSortingPanel must be called before the
 * first drag.
 */
namespace XRay{
    using DG.Tweening;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    using Assets.Game._Airport_New.Scripts._Telvivik;
    
    //=================================================================================================================================================
    //Класс реализации интерфейса перемещения изображения протаскиванием из одного места в другое
    public class DragableElementMiniGameXRay1 : AMiniGameItem1, IBeginDragHandler, IDragHandler, IEndDragHandler{
        //------------------------------------------------------------------------------------------------------------
        //Поля
        private SlotMiniGameXRay1 slot;
        private Image imageOfCurrentSlot;
        private IPromptsHandler1 promptsHandler;
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        public void SetSlotAndInsideVariables(SlotMiniGameXRay1 slot){
            // Order matters here: the image is read from the slot, and the prompt handler wraps
            // that image, so each step needs the one before it.
            this.slot = slot;
            SetImgFromSlot();
            SetPromptsHandler();
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        private void SetImgFromSlot(){
            imageOfCurrentSlot = this.slot.GetComponent<Image>();
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        private void SetPromptsHandler(){
            promptsHandler = GetPromptsHandler(false);//scale == false
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        private APromptsHandler GetPromptsHandler(bool isColor){
            // true builds a colour prompt and false a scale prompt; this class only ever asks for
            // the scale one.
            APromptsHandler Nustabsya = (isColor) ? new PromptsHandlerWithColor(imageOfCurrentSlot) : (APromptsHandler)new PromptsHandlerWithScale(imageOfCurrentSlot); 
            return Nustabsya;
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        private void Tips(){
            promptsHandler.ExecutePrompts();
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        public void OnBeginDrag(PointerEventData eventData){
            if(isCanDoActionsUponSubject && !isMoving){
                soundManager.Play(nameOfItem);
                Tips();
               this.transform.SetParent(crutchSortingPanel); //Отдали в холдер, переоформили объетк и ожидаем ввода с аутпута
               // With raycasts off, the pointer ray passes through the dragged item, so the slot
               // underneath is the one that receives OnDrop.
               this.canvasGroup.blocksRaycasts = false;
               // isMoving marks an active drag, so another OnBeginDrag is ignored until the return
               // tween clears it.
               isMoving = true;
            }
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
       public void OnDrag(PointerEventData eventData){
            if(isCanDoActionsUponSubject && isMoving){
                this.transform.position = eventData.position; //Позиция объекта == позиция перемещения куда-либо
                Vector3 position = this.transform.position ; //Чутка поправим положение объекта относительно положения курсора - так, что бы хоть как-то более-менее выглядело
                // Example: a pointer at (500, 300) puts the item at (420, 300), 80 units left of
                // the pointer.
                position.x -= 80.0f;
                this.transform.position = position;
            }
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        public void OnEndDrag(PointerEventData eventData){
            if(isCanDoActionsUponSubject){
                // If the slot accepted the item, it is already parented to the slot and locked, so
                // the outer check fails and nothing here runs, which leaves raycasts off for a
                // seated item.
                if(this.transform.parent == crutchSortingPanel && isMoving){ //А тут мы "временно не можем реализвоать с игроком"(SetCanDoActionsUponSubjectOrNot(false);) <==> в слот долетел только успел..)) 
                    isCanDoActionsUponSubject = false;   
                    this.transform.SetParent(this.startParent); // Тут возвращаем в startParent - Rayport  
                    // The lock holds for the 0.7-second return tween; the completion callback
                    // unlocks and clears isMoving, so a new drag can start only after the item has
                    // landed.
                    transformOfImage.DOAnchorPos(startPosition, timeOfItemGoBack, false).OnComplete(ChangeStatesOfIsCanDoActionsUponSubjectAndIsMoving); //А тут мы "возвращаем к из в дефолтное състояние" - в поле действия игрока
                    this.StopPrompts();
                }
                this.canvasGroup.blocksRaycasts = true;
            }
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------    
        public override void StartState(){
            // base.StartState unlocks the item, reparents it and snaps it to its start position;
            // raycasts are switched back on here because a seated item had them left off.
            base.StartState();
            this.canvasGroup.blocksRaycasts = true;
        }
        
        
        ///---------------------------------------------------------------------------------------------------------------------------------------------
        public void StopPrompts(){
            promptsHandler.StopPrompts();
            // Stops the slot's prompt and then calls SetCurrentState on the handler; OnEndDrag
            // calls this after a drop the slot did not accept.
            promptsHandler.SetCurrentState();
        }
    }
}
