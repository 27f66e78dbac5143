/*
 * Strategy objects that start and stop hints on one IPromptableObject, which must be given in the
 * constructor or through SetPromptObjectToHadnler before StartShowPrompts. The FivePlus variant
 * shows with detector true and the TwoPlus variant calls the parameterless ShowPrompts. Both stop
 * the same way, and the base versions do nothing.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public abstract class APromptsHandlerInPassengerSeating : IPromptsHandler
    {
        protected IPromptableObject _currentPromptObject;


        public APromptsHandlerInPassengerSeating()
        {
        }


        public APromptsHandlerInPassengerSeating(IPromptableObject promptObject)
        {
            _currentPromptObject = promptObject;
        }


        public virtual void StartShowPrompts()
        {
        }


        public virtual void StopShowPrompts()
        {
        }


        public void SetPromptObjectToHadnler(IPromptableObject promptObject)
        {
            _currentPromptObject = promptObject;
        }
    }


    /// <summary>
    /// From 5 til ... of needed level, typeof PromptPassengerSeatingMiniGameEnum.RowsEnum
    /// </summary>
    public class PromptsHandlerPassengerSeatingMiniGameFivePlus
        : APromptsHandlerInPassengerSeating
    {
        public PromptsHandlerPassengerSeatingMiniGameFivePlus()
        {
        }


        public PromptsHandlerPassengerSeatingMiniGameFivePlus(IPromptableObject promptObject)
            : base(promptObject)
        {
        }


        public override void StartShowPrompts()
        {
            base.StartShowPrompts();
            
            // With detector true, ScaleBehaviour and DoPathBehaviour only grow back to the start
            // scale, with no pulse or path motion.
            _currentPromptObject.ShowPrompts(true);
        }


        public override void StopShowPrompts()
        {
            base.StopShowPrompts();
            
            _currentPromptObject.StopShowPrompts();
        }
    }
    
    
    /// <summary>
    /// From 2 til ... of needed level, typeof PromptPassengerSeatingMiniGameEnum.RowsEnum
    /// </summary>
    public class PromptsHandlerPassengerSeatingMiniGameTwoPlus
        : APromptsHandlerInPassengerSeating
    {
        public PromptsHandlerPassengerSeatingMiniGameTwoPlus()
        {
        }


        public PromptsHandlerPassengerSeatingMiniGameTwoPlus(IPromptableObject promptObject)
            : base(promptObject)
        {
        }
        
        public override void StartShowPrompts()
        {
            base.StartShowPrompts();
          
            // The parameterless overload leaves any detector flag already set untouched, so after
            // an earlier ShowPrompts(true) on the same object the reduced behaviour repeats; on a
            // fresh ScaleBehaviour the flag is false and the full pulsing runs.
            _currentPromptObject.ShowPrompts();
        }
        
        
        public override void StopShowPrompts()
        {
            base.StopShowPrompts();
            
            _currentPromptObject.StopShowPrompts();
        }
    }
}
