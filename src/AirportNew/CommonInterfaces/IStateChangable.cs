/*
 * Switches an object's behaviour to a given StateEnum state.
 */
using AirportNew.AirportEnums.States;

namespace AirportNew.CommonInterfaces
{
    public interface IStateChangable
    {
        void ChangeStateBehaviour(StateEnum state);
    }
}
