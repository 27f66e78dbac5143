/*
 * Contract with one call that performs a transition.
 */
namespace AirportNew.CommonInterfaces
{
    public interface ITransitional
    {
        void MakeTransition();
    }
}
