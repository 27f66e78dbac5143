/*
 * Receives clicked shop items to check, and takes an AIntermediary to invoke.
 */
using AirportNew.CommonAbstractClasses;

namespace AirportNew.DutyFreeMiniGame
{
    public interface IDutyFreeTapMiniGameController
    {
        void ReceiveClickElementAndCheckIt(IClickItemInDutyFreeMiniGame clickElement);
        void SetIntermediaryIvoker(AIntermediary intermediary);
    }
}
