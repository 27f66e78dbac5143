/*
 * Prompt start and stop on an element that, through IInteractingElement, also takes an
 * AInteractingElement for its cloud.
 */
namespace AirportNew.CommonInterfaces
{
    public interface IPromptsHandler : IInteractingElement
    {
        void StartShowPrompts();
        void StopShowPrompts();
    }
}
