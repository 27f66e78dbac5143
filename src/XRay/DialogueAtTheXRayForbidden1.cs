namespace XRay{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    
    //=================================================================================================================================================
    //Наш XRay_forbidden диалог касательно обнаружения ютко_багажа
    public class DialogueAtTheXRayForbidden1:ACommonDialogDialog{
        
        //------------------------------------------------------------------------------------------------------------------------------
        //Поля
        private const int countOfStates = 2;
        private const int peppa = 0;
        private EyesAdjuster _peppa;
        
        
        //*******************************************************************************************************
        //Конструктор, чтобы удивить тёплым - тёплым.
        public DialogueAtTheXRayForbidden1(EyesAdjuster peppa)
        {
            _peppa = peppa;
            InitAndFillListOfDialogs();
            SetTimeForbidden();
        }
        
        //*******************************************************************************************************
        //Инициализируем и заполняем наш list фраз, которые в дальнейшем будут использоваться в основном методе this.StartDialog().
        protected override void InitAndFillListOfDialogs() {
            this.listOfFuncts = new List<Func<float>>();
            this.listOfFuncts.Add(ThisLuggageSeemsToBeSuspiciousOfficer);
            this.listOfFuncts.Add(LetUnpackOurThingsPeppa);
        }
        
        
        //*******************************************************************************************************
        //Ниже идут сами методы - реализации наших фраз, коих в STATE'е одна фраза, но другая может быть, к примеру, исполняющей его (офицера) "эмоции". 
        //Эти методы могут быть представлены в виде анонимных функций, это не суть - мне пока что так будет удобнее.
        
        //1)
        private float ThisLuggageSeemsToBeSuspiciousOfficer()
        {
            float lenthOfAudio = this.soundManager.Play("LuggageSeemsToBeSuspicious");
            this.eventsHandler.ExecuteEvent("DogChangeState", "IdleTalkState");    
            this.countOfElements.Increment();
            return lenthOfAudio;
        }
        
        //2)
        private float LetUnpackOurThingsPeppa()
        {
            this._peppa.SetTarget(Camera.main.transform);
            float lenthOfAudio = this.soundManager.Play("LetUnpackOurThings");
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
            time += soundManager.GetLenthOfAudioFile("LuggageSeemsToBeSuspicious") + offset.GetOffset();
            
            time += soundManager.GetLenthOfAudioFile("LetUnpackOurThings") + offset.GetOffset();
        }
        
        
        //*******************************************************************************************************
        public override bool IsAllPhrasesSad() {
            return countOfStates == this.countOfElements.GetCounter();
        }
    }
}
