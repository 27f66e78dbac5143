/*
 * Lets a caller drive an object's update step through OnUpdate.
 */
namespace AirportNew.CommonInterfaces
{
    public interface IUpdatable
    {
        void OnUpdate();
    }
}
