/*
 * An object that shows prompts, with an optional bool flag, and stops them.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public interface IPromptableObject
    {
        void ShowPrompts();
        void ShowPrompts(bool detector);
        void StopShowPrompts();
    }

}
