namespace XRay{
    using System;
    using System.Collections.Generic;
        
    //=================================================================================================================================================
    //"Полет нормальный!"
    public class DialogueFinal1:ACommonDialogDialog{
        
        //------------------------------------------------------------------------------------------------------------------------------
        //Поля
            
        private const int countOfStates = 2;
        
        //*******************************************************************************************************
        //Конструктор, чтобы удивить тёплым - тёплым.
        public DialogueFinal1()
        {
            this.InitAndFillListOfDialogs();
            this.SetTimeForbidden();
        }
        
        
        //*******************************************************************************************************
        //Инициализируем и заполняем наш list фраз, которые в дальнейшем будут использоваться в основном методе this.StartDialog().
        protected override void InitAndFillListOfDialogs() {
            this.listOfFuncts = new List<Func<float>>();
            this.listOfFuncts.Add(CustomControlIsDoneOfficer);
            this.listOfFuncts.Add(ThankYouUncleOfficerPeppa);
        }
        
        
        //*******************************************************************************************************
        //Ниже идут сами методы - реализации наших фраз, коих в STATE'е одна фраза, но другая может быть, к примеру, исполняющей его (офицера) "эмоции". 
        //Эти методы могут быть представлены в виде анонимных функций, это не суть - мне пока что так будет удобнее.
        
        //1)
        private float CustomControlIsDoneOfficer()
        {
            float lenthOfAudio = this.soundManager.Play("CustomControlIsDone");
            this.eventsHandler.ExecuteEvent("DogChangeState", "IdleTalkState");    
            this.countOfElements.Increment();
            return lenthOfAudio;
        }
        
        //2)
        private float ThankYouUncleOfficerPeppa()
        {
            float lenthOfAudio = this.soundManager.Play("ThankYouUncleOfficer");
            this.eventsHandler.ExecuteEvent("PeppaChangeState", "IdleTalkState");    
            this.countOfElements.Increment();
            return lenthOfAudio;
        }   
        
        
        //*******************************************************************************************************
        
        //43) Время таймера для ругани dogOfficers.Mad
            //Тот диалог, на ПРОВЕРКЕ чемодана с собачкой, который не должен был быть,  
            //учтём время таймера для дельнейшей ругани собачки dogOfficers.Mad: при длинном диалоге - ругань будет неопределённо долгой, что не есть гуд. 
        private void SetTimeForbidden()
        {
            time += soundManager.GetLenthOfAudioFile("ThankYouUncleOfficer") + offset.GetOffset();
            time += soundManager.GetLenthOfAudioFile("CustomControlIsDone") + offset.GetOffset();
        }
        
        
        //*******************************************************************************************************
        public override bool IsAllPhrasesSad() {
            return countOfStates == this.countOfElements.GetCounter();
        }
    }
}
