/*
 * Lets a caller run an object's awake-time setup through OnAwake.
 */
namespace AirportNew.CommonInterfaces
{
    public interface IAwakable
    {
        void OnAwake();
    }
}
