/*
 * Lets a caller run an object's start-time setup through OnStart.
 */
namespace AirportNew.CommonInterfaces
{
    public interface IStartable
    {
        void OnStart();
    }
}
