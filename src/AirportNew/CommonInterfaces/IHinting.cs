/*
 * Level-wide hint switch: start and stop showing prompts.
 */
namespace AirportNew.CommonInterfaces
{
    public interface IHinting
    {
        void StartShowPromptsInLevel();
        void StopShowPromptsInLevel();
    }
}
