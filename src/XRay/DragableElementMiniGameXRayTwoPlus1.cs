namespace XRay{
    using DG.Tweening;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    using Assets.Game._Airport_New.Scripts._Telvivik;
    
    //=================================================================================================================================================
    //Класс реализации интерфейса перемещения изображения протаскиванием из одного места в другое - отличный тем, что его функционал шире, чем у своего наследованного окружения
    public class DragableElementMiniGameXRayTwoPlus1 : AMiniGameItem1, IBeginDragHandler, IDragHandler, IEndDragHandler{
        //------------------------------------------------------------------------------------------------------------
        //Поля
        private SlotMiniGameXRay1 slot;
        private Image imageOfCurrentSlot;
        private Color currentColor; //Цвет
        private IPromptsHandler1 promptsHandler; //Подсказочки
        private IPromptsHandler1 promptsHandler1;
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        public void SetSlotAndInsideVariables(SlotMiniGameXRay1 slot){
            this.slot = slot;
            SetImgFromSlotAndColor();
            SetPromptsHandler();
        }
        
        
        //--------------------------------------------------------------------------------------------------------------
            //Ставит слоту оригиналньый цвет, без подсветки
        public void SetColorBack(){
            imageOfCurrentSlot.DOColor(currentColor, 0.2f); //Без таймера в данном случае нельзя - в случае чего при сомневающемся игроке возможно негативное развитие событий
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        public void OnBeginDrag(PointerEventData eventData){
            if(isCanDoActionsUponSubject && !isMoving){
                soundManager.Play(nameOfItem);
                Tips();
                transform.SetParent(crutchSortingPanel); //Отдали в холдер, переоформили объетк и ожидаем ввода с аутпута
                canvasGroup.blocksRaycasts = false;
                isMoving = true;
            }
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        public void OnDrag(PointerEventData eventData){
            if(isCanDoActionsUponSubject && isMoving){
                transform.position = eventData.position; //Позиция объекта == позиция перемещения куда-либо
                Vector3 position = transform.position; //Чутка поправим положение объекта относительно положения курсора - так, что бы хоть как-то более-менее выглядело
                position.x -= 40.0f;
                this.transform.position = position;
            }
        }  

        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        public void OnEndDrag(PointerEventData eventData){
            if(isCanDoActionsUponSubject){
                if(this.transform.parent == crutchSortingPanel && isMoving){ //А тут мы "временно не можем реализвоать с игроком"(SetCanDoActionsUponSubjectOrNot(false);) <==> в слот долетел только успел..)) 
                    isCanDoActionsUponSubject = false;   
                    this.transform.SetParent(this.startParent); // Тут возвращаем в startParent - Rayport  
                    transformOfImage.DOAnchorPos(startPosition, timeOfItemGoBack, false).OnComplete(ChangeStatesOfIsCanDoActionsUponSubjectAndIsMoving); //А тут мы "возвращаем к из в дефолтное състояние" - в поле действия игрока
                    this.StopPrompts();
                }
                this.canvasGroup.blocksRaycasts = true;
            }
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------    
        public override void StartState(){
            base.StartState();
            this.canvasGroup.blocksRaycasts = true;
        }
        
        
        ///---------------------------------------------------------------------------------------------------------------------------------------------
        public void StopPrompts(){
            promptsHandler.StopPrompts();
            promptsHandler.SetCurrentState();
            promptsHandler1.StopPrompts();
            promptsHandler1.SetCurrentState();
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        private void SetImgFromSlotAndColor(){
            imageOfCurrentSlot = this.slot.GetComponent<Image>();
            currentColor = imageOfCurrentSlot.color;
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        private void SetPromptsHandler(){
            promptsHandler = GetPromptsHandler(true);//true - color
            promptsHandler1 = GetPromptsHandler(false);//scale == false
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        private void Tips(){
            promptsHandler.ExecutePrompts();
            promptsHandler1.ExecutePrompts();
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        private APromptsHandler GetPromptsHandler(bool isColor){
            APromptsHandler Nustabsya = (isColor) ? new PromptsHandlerWithColor(imageOfCurrentSlot) : (APromptsHandler)new PromptsHandlerWithScale(imageOfCurrentSlot); 
            return Nustabsya;
        }
    }
}
