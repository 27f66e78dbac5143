/*
 * Contract with a single call that starts the ground background moving.
 */
namespace AirportNew.CommonInterfaces
{
    public interface IGroundBGController
    {
        void StartMoveGroundBG();
    }
}
