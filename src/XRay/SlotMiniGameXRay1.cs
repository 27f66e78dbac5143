namespace XRay{
    using UnityEngine;
    using UnityEngine.EventSystems;
    
    //=================================================================================================================================================
    //Аналогично - слот в мини-игре
    //Даннные слоты предварительно (Table -> Canvas) расставлены на игровом поле, в дальнейшем, в коде, установлена соответствующая маска для каждого слота
    //Последняя отвечает за предметы, которые могут быть положены на определённый слот
    //Слоты расставлены так, что нет абсолютно никакой цепочки - какой отвечает за какой - все равноправны в этом плане 
    //"Каждый сам за себя" - такое от них ожидание - принимать предметы, которые можно их положить 
    
    public class SlotMiniGameXRay1 : MonoBehaviour, IDropHandler{
        //------------------------------------------------------------------------------------------------------------
        //Поля
        public string nameOfItemShadow; //Имя теневой версии предмета
        protected CounterOfCollecterThings counter;
        
        
        //---------------------------------------------------------------------------------------------------------------------------        
        //Установка имени предмета (игрушки), которая будет правильной
        public void SetName(string name){
            nameOfItemShadow = name;
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------        
        public void SetCounter(CounterOfCollecterThings counter){
            this.counter = counter;
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------        
        public void OnDrop(PointerEventData eventData){ //Когда что-либо (предмет из списка IDragHandler) здесь (мы слот) оказывается
            //Задача - найти актуальный предмет
            //1)Драг
            SwitchOfLogic(eventData);
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------
        public void OnTap(TapableElementMiniGameXRay1 item){
            if(item.GetName() == nameOfItemShadow){ //Если имя соответствует имени схемы того, что лежит в слоте
                
                if(!this.counter.IsMaxThingsCollected()){
                    counter.Increment();
                    
                    //На этом этапе отдельно практически полностью собранно одна из сущностей чемодана - игрушки / одежды / бижутерии
                    //Отдельно, потому что для каждой сущности чемодана требуется отдельный врайт - предмет - капля очков не стечения 
                    //Поэтому логика ниже 
                    if(counter.IsCollectedAllThingsExceptForbidden()){
                        ServiceLocator.Services1.Instanсe.Get<MiniGameController1>().TurnOnForbiddenItemToActiveState();
                    }
                    
                    //Финал - отработка при заполнении всех слотов со своими значениями. 
                    if(counter.IsMaxThingsCollected()){
                       counter.SetCountToZero();
                       this.Invoke("LogicOfGoinItemsBackAndActivateDiaglogOfForbItem",1f);
                    }
                }
            }
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------
        private void SwitchOfLogic(PointerEventData eventData){
            LogicOfFivePlusDrug(eventData);
            LogicOfTwoPlusDrug(eventData);
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------
        private void LogicOfFivePlusDrug(PointerEventData eventData){
            DragableElementMiniGameXRay1 dragElement = eventData.pointerDrag.GetComponent<DragableElementMiniGameXRay1>();
            if(dragElement == null){ //Вдруг не дрэг, а тэг))  
                return;
            }
            DragLogic(dragElement);
        }  
        
        
        //---------------------------------------------------------------------------------------------------------------------------
        private void LogicOfTwoPlusDrug(PointerEventData eventData){
            DragableElementMiniGameXRayTwoPlus1 dragElement = eventData.pointerDrag.GetComponent<DragableElementMiniGameXRayTwoPlus1>();
            if(dragElement == null){ //Вдруг не дрэг, а тэг))  
                return;
            }
            DragLogic(dragElement);
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------
        private void DragLogic(AMiniGameItem1 dragElement){
            AudioController.PlaySound("Veshi iz bagaja", AudioController.StreamGroup.FX,1.00f,false,1.00f); 
            if (dragElement.GetName() == nameOfItemShadow){ //Если имя соответствует имени схемы того, что лежит в слоте
                dragElement.transform.SetParent(this.transform); //Ставим этот элемент в сам слот в DParrent
                dragElement.transform.position = this.transform.position; // размещаем его позицию по даному слоту
                dragElement.SetCanDoActionsUponSubjectOrNot(false); //Теперь его нельзя перемещать
                
                //Логика
                if(!counter.IsMaxThingsCollected()){
                    //Увелечение болтика на значение, если eventData.pointerDrag обнаружилась 
                    if(dragElement is DragableElementMiniGameXRayTwoPlus1){
                        (dragElement as DragableElementMiniGameXRayTwoPlus1).SetColorBack();
                        (dragElement as DragableElementMiniGameXRayTwoPlus1).StopPrompts();
                    }
                    counter.Increment();
                    
                    
                    //Заполнение всех значений - всех, кроме запрещённого
                    //На этом этапе отдельно практически полностью собранно одна из сущностей чемодана - игрушки / одежды / бижутерии
                    //Отдельно, потому что для каждой сущности чемодана требуется отдельный врайт - предмет - капля очков не стечения 
                    //Поэтому логика ниже 
                    if(counter.IsCollectedAllThingsExceptForbidden()){
                        ServiceLocator.Services1.Instanсe.Get<MiniGameController1>().TurnOnForbiddenItemToActiveState();
                    }
                    
                    //Финал - отработка при заполнении всех слотов со своими значениями. 
                    if(counter.IsMaxThingsCollected()){
                       counter.SetCountToZero();
                       this.Invoke("LogicOfGoinItemsBackAndActivateDiaglogOfForbItem",1f);
                    }
                }
            }
        }

        
        //----------------------------------------------------------------------------------------------------------        
        private void LogicOfGoinItemsBackAndActivateDiaglogOfForbItem(){
            InfoAboutForbiddenThing1 infoAboutForbiddenThing = ServiceLocator.Services1.Instanсe.Get<MiniGameController1>().GetNameOfForbiddenItem();
            
            //Предметы летят обратно
            ServiceLocator.Services1.Instanсe.Get<MiniGameController1>().GetItemsBackAndSetToNullMiniGameHadler();
            
            //Ручка переводит XRay machine во второе состояние - вщяу снова можно кликать на чемодан. 
            ServiceLocator.Services1.Instanсe.Get<XRayCanvasController1>().SetGameWithItemsState(false);
            
            //"Обязанность" чемодана(-ов) оставлять предметы, которые в нём находились
            ServiceLocator.Services1.Instanсe.Get<BagsController1>().CreateBagOnTable();
            
            if(infoAboutForbiddenThing.IsNameOfForbiddenThingsCommon()){
                ServiceLocator.Services1.Instanсe.Get<CommonItemsInBagsOnTableController1>().SetCommonItem(infoAboutForbiddenThing.GetNameOfForbiddenThing(), 
                                                                                                           ServiceLocator.Services1.Instanсe.Get<BagsController1>().GetCurrentBagFromTable());
            }
            
            if(infoAboutForbiddenThing.IsNameOfForbiddenThingBottle()){
                ServiceLocator.Services1.Instanсe.Get<CommonItemsInBagsOnTableController1>().ActivateBottleWithWaterOnTable();
            }
            
            ServiceLocator.Services1.Instanсe.Get<DialogController1>().StartDialog(infoAboutForbiddenThing.GetNameOfForbiddenThing());
        }
    }
}
