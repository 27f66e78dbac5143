/*
 * Contract with one call that loads the next level.
 */
namespace AirportNew.CommonInterfaces
{
    public interface ILoadLevelController
    {
        void LoadNextLevel();
    }
}
