/*
 * Returns the level's functions as a list of AChainOfFunctions.
 */
using System.Collections.Generic;
using AirportNew.CommonAbstractClasses;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public interface IFP_EditsHandler
    {
        List<AChainOfFunctions> ChainContainer();
    }

}
