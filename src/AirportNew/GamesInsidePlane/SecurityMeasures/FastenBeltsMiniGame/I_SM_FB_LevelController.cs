/*
 * Level call that fastens the belt of the passenger at an index.
 */
namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public interface I_SM_FB_LevelController
    {
        void FastenBeltOnPassenger(int indexOfPassenger);
    }
}
