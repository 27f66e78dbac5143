namespace XRay{
    using UnityEngine;
    using UnityEngine.UI;
    
    public abstract class AMiniGameItem1 : MonoBehaviour{
        //------------------------------------------------------------------------------------------------------------
        //Поля
        protected float timeOfItemGoBack = 0.7f;
        protected Transform startParent;
        protected Vector2 startPosition;
        protected Vector3 startSize;
        protected RectTransform transformOfImage;
        protected Transform crutchSortingPanel;
        protected SoundManager1 soundManager;
        protected CanvasGroup canvasGroup;
        
        //Оч неочевидная фишка - параметр isCanDoActionsUponSubject отвечает за то, перемещать данное предмет или нельзя
            //Поясним - каждый из элементов списка ниже - IDragHandler; возникает задача( сборка фрагментов изображения и пр.)
            //Данное решение решает эту задачу, а всписок - структура которая хранит ссылки на реализующие IDragHandler классы, к примеру - 
            //экземпляры TinySquirrel : MonoBehaviour, IDragHandler - типа пока не собрал - не тронешь, а если собрал - живи и здравствуй - соответсвенно играй дальше - тут этого нету == второй прчоин таймера
            //HairballImage : MonoBehaviour, IDragHandler - и так далее
            //Закончив нумератор(корутину) - perfect "blank" item, который не умеет в IDragHandler, потому нельзя что-либо проделать с объектом
        protected bool isCanDoActionsUponSubject;
        protected bool isMoving;
        
        //Ещё 1 фишка - запрещённый предмет как бы и не нужен в данных классах -> за тем достаточно присвоить ему единственный атрибут, который "разрисует" его во ВСЁреализованных (пока что) случаях
        protected bool isForbidden;
        
        //Будем учитывать обстоятельство, при котором правильный(соответствующий его теневой копии в слоте) объект не успел долететь 
        //до родной ему позиции до того, как игрок начнёт проверку резы. - угу, соответсвенно при проверке долетевших в слот предметов этот, такой хороший, не учтётся, и исход будет такой, что 
        //не пройдены все обстоятельства на завершённиие раунда со стороны игрока == не сможет продолжить игру - аднако поэтому учтём эту фишку
        public string nameOfItem;
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        protected virtual void Awake(){
            transformOfImage = this.gameObject.GetComponent<RectTransform>();
            startPosition = transformOfImage.anchoredPosition;
            startSize = transformOfImage.localScale;
            soundManager = SoundManager1.Instanse;
            startParent = this.gameObject.transform.parent;
            isCanDoActionsUponSubject = true;
            isMoving = false;
            canvasGroup = this.GetComponent<CanvasGroup>();
            
            if(isForbidden){
                isCanDoActionsUponSubject = false;
                canvasGroup.blocksRaycasts = false;
            }
        }
        
        
        //--------------------------------------------------------------------------------------------------------------
        public void SetName(string name){
            nameOfItem = name;
        }
        
        
        //--------------------------------------------------------------------------------------------------------------
        public string GetName(){
            return nameOfItem;
        }

        
        //--------------------------------------------------------------------------------------------------------------
        public void SetCanDoActionsUponSubjectOrNot(bool state){
            isCanDoActionsUponSubject = state;
            if(nameOfItem == "parrotShadow" || nameOfItem == "lizardShadow"){
                Debug.Log(isCanDoActionsUponSubject);
            }
        }

        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        public void SetItemAsForbidden(){
            isForbidden = true;
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        public void ActivatecRaycasts(){
            canvasGroup.blocksRaycasts = true;
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        public void SetTmpCrutchSortingPanel(Transform transf){
            crutchSortingPanel = transf;
        }
        
        
        //--------------------------------------------------------------------------------------------------------------
        public virtual void StartState(){ 
            this.ChangeIsCanDoActionsUponSubjectToTrue();
            this.transform.SetParent(this.startParent);
            this.transformOfImage.anchoredPosition = this.startPosition;
        }
        
        
        //--------------------------------------------------------------------------------------------------------------
        protected virtual void OnDestroy(){
            transformOfImage.anchoredPosition = startPosition;
            transformOfImage.localScale = startSize;
        }
        
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        protected void ChangeIsCanDoActionsUponSubjectToTrue(){
            isCanDoActionsUponSubject = true;
        }
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        protected void ChangeIsMovingToFalse(){
            isMoving = false;
        }
        
        //---------------------------------------------------------------------------------------------------------------------------------------------
        protected void ChangeStatesOfIsCanDoActionsUponSubjectAndIsMoving(){
            ChangeIsCanDoActionsUponSubjectToTrue();
            ChangeIsMovingToFalse();
        }
    }
}
