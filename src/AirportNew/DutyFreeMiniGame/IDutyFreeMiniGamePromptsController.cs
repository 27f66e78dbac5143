/*
 * Hint control for the duty-free mini game, pointed at one AInteractingElement to prompt; start,
 * stop and the two-plus flag come from the inherited interfaces.
 */
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;

namespace AirportNew.DutyFreeMiniGame
{
    public interface IDutyFreeMiniGamePromptsController : IHinting, ITypeOfGameSettable
    {
        void SetItemToPrompt(AInteractingElement item);
    }
}
