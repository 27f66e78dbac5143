/*
 * Function chain whose SetLinkOfChainToStart sets the link counter back to zero.
 */
using AirportNew.CommonAbstractClasses;

namespace AirportNew.GamesInsidePlane
{
    public class InsidePlaneChain : AChainOfFunctions
    {
        public void SetLinkOfChainToStart()
        {
            _countOfElements.SetCounterToZerro();
        }
    }
}
