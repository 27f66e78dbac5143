/*
 * Starts and stops prompts on an IPromptableObject set through SetPromptObjectToHadnler.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public interface IPromptsHandler
    {
        void StartShowPrompts();
        void StopShowPrompts();
        void SetPromptObjectToHadnler(IPromptableObject promptObject);
    }
}
