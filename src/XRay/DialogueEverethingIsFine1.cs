namespace XRay{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    
    //=================================================================================================================================================
    //Наш первый диалог в XRay игре. Итак, приступим.
    public class DialogueEverethingIsFine1:ACommonDialogDialog{
        //------------------------------------------------------------------------------------------------------------------------------
        //Поля
            //Диалог из одной фразы
        private const int countOfStates = 1;
        
        
        //*******************************************************************************************************
        //Конструктор, чтобы удивить тёплым - тёплым.
        public DialogueEverethingIsFine1()
        {
            this.InitAndFillListOfDialogs();
            this.SetTimeForbidden();
        }
        
        
        //*******************************************************************************************************
        //Инициализируем и заполняем наш list фраз, которые в дальнейшем будут использоваться в основном методе this.StartDialog().
        protected override void InitAndFillListOfDialogs() {
            this.listOfFuncts = new List<Func<float>>();
            this.listOfFuncts.Add(EverythingAllRightHereOfficer);
        }
        
        
        //*******************************************************************************************************
        //Ниже идут сами методы - реализации наших фраз, коих в STATE'е одна фраза, но другая может быть, к примеру, исполняющей его (офицера) "эмоции". 
        //Эти методы могут быть представлены в виде анонимных функций, это не суть - мне пока что так будет удобнее.
        
        //1)
        private float EverythingAllRightHereOfficer()
        {
            float lenthOfAudio = this.soundManager.Play("EverythingAllRightHere");
            this.eventsHandler.ExecuteEvent("DogChangeState", "IdleTalkState");    
            this.countOfElements.Increment();
            return lenthOfAudio;
        }
        
    
        
        
        //*******************************************************************************************************
        
        //43) Время таймера для ругани dogOfficers.Mad
            //Тот диалог, на ПРОВЕРКЕ чемодана с собачкой, который не должен был быть,  
            //учтём время таймера для дельнейшей ругани собачки dogOfficers.Mad: при длинном диалоге - ругань будет неопределённо долгой, что не есть гуд. 
        private void SetTimeForbidden()
        {   
            time += soundManager.GetLenthOfAudioFile("EverythingAllRightHere") + offset.GetOffset();
        }
        
        
        //*******************************************************************************************************
        public override bool IsAllPhrasesSad() {
            return countOfStates == this.countOfElements.GetCounter();
        }
    }
}
