/*
 * After a dialog ends, decides where the bag track moves next and whether the dialog reference is
 * cleared, from the dialog's type and whether the scanner counter reached its maximum bag count.
 * The dialog is passed by ref, so clearing it here also clears the caller's variable.
 */
namespace XRay{
    
    //=============================================================================================================
    public class LogicOfChangeTypeOfTrackMovingHandler1 {
        //----------------------------------------------------------------------------------------------------------        
        public LogicOfChangeTypeOfTrackMovingHandler1() {
        }
        
        
        //----------------------------------------------------------------------------------------------------------        
        public void HandleLogicOfChangeTypeOfTrackMovingAndSetDiadlogToNull(ref IDialog1 dialog) {
            //Смена характера движения ленты, которая казалось бы так просто решалась на деле - вишь не так. 
            if(!(dialog is DialogueAtTheXRayForbidden1)){
                    
                // A forbidden-check dialog skips all of this and keeps its reference; other dialog
                // types that match no branch below are also left untouched.
                CounterOfBagsOnScaner counter = ServiceLocator.Services1.Instanсe.Get<XRayMachineController>().Counter;
                TrackController1 trackController = ServiceLocator.Services1.Instanсe.Get<TrackController1>();
                        
                //Start Logic
                if (counter.IsMaxBagWasOnTrack() && dialog is DialogueFinal1) {
                    ServiceLocator.Services1.Instanсe.Get<XRayCanvasController1>().LoadNextLevel();
                    // Clearing here makes the later type checks fail, so the final dialog never
                    // also moves the track in the same call.
                    SetDialogToNull(ref dialog);
                }
                
                //Final Logic
                if (counter.IsMaxBagWasOnTrack() && dialog is ADialogAboutForbiddenThing) { 
                    // The else-if below belongs to this check, so the common track move runs only
                    // while the bag maximum is not yet reached.
                    SetDialogToNull(ref dialog);
                    ServiceLocator.Services1.Instanсe.Get<TrackController1>().MoveOfTrack(AirportEnums.Distance.TrackMovePointsEnums.TrackMovePointsEnums1.FinalGoToOutOfGameCameraCommon);
                    ServiceLocator.Services1.Instanсe.Get<DialogController1>().StartDialog("FinalDialog");
                }
                    
                //Common logic
                else if (dialog is ADialogAboutForbiddenThing) {
                    trackController.MoveOfTrack(AirportEnums.Distance.TrackMovePointsEnums.TrackMovePointsEnums1.GoToOutOfGameCameraAfterInspectionCommon);
                    SetDialogToNull(ref dialog);
                }
            }
        }
        
        
        //----------------------------------------------------------------------------------------------------------        
        private void SetDialogToNull(ref IDialog1 dialog){
            dialog = null;
        }
    }
}
