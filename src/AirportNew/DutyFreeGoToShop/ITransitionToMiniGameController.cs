/*
 * Starts the move into the mini game and reports a float delay time.
 */
namespace AirportNew.DutyFreeGoToShop
{
    public interface ITransitionToMiniGameController
    {
        void TransitionToMiniGame();
        float GetTimeToDelay();
    }
}
