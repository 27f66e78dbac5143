/*
 * Wraps the name of one forbidden item and classifies it by exact string comparison, so callers
 * can choose the follow-up for that item without comparing names themselves.
 */
namespace XRay{
    
    //=================================================================================================================================================
    //Информация о запреющенной весчи
    public class InfoAboutForbiddenThing1{
        //Поля
        private string nameOfForbiddenThing;
        
        //*************************************************************************************************
        //Конструкторы, чтобы удивить тёплым - тёплым.
        public InfoAboutForbiddenThing1() {           
        }
    
        //*************************************************************************************************
        public InfoAboutForbiddenThing1(string nameOfForbiddenThing) {
            // The parameterless constructor leaves the name null, and both checks below return
            // false until a name is set.
            this.SetNameOfForbiddenThing(nameOfForbiddenThing);
        }

        //*************************************************************************************************
        public void SetNameOfForbiddenThing(string nameOfForbiddenThing){
            this.nameOfForbiddenThing = nameOfForbiddenThing;
        }

        //*************************************************************************************************
        public string GetNameOfForbiddenThing(){
            return nameOfForbiddenThing;
        }
        

        //*************************************************************************************************
        public bool IsNameOfForbiddenThingsCommon(){
            // Ordinal, case-sensitive match against exactly two names; any other casing or extra
            // whitespace returns false.
            if(nameOfForbiddenThing == "saberOfPirat" || nameOfForbiddenThing == "pistole"){
                return true;
            }
            return false;
        }
        
        
        //*************************************************************************************************
        public bool IsNameOfForbiddenThingBottle(){
            // Only this single name counts as the bottle, and it is not one of the two common
            // names, so at most one check is true for any name.
            if(nameOfForbiddenThing == "bottleThree"){
                return true;
            }
            return false;
        }
    }
}
