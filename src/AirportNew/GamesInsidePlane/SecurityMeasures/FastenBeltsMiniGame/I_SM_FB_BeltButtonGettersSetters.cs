/*
 * Reads a belt button's SM_FB_BeltButton.BeltsStates value and the index of its passenger.
 */
namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public interface I_SM_FB_BeltButtonGettersSetters
    {
        SM_FB_BeltButton.BeltsStates GetBeltState();
        int GetIndexOfPassenger();
    }
}
