/*
 * Contract for a registry of IStartable objects: objects register and deregister, and one call
 * runs the registered set.
 */
namespace AirportNew.HelperScriptsCommonToAllGameScenes
{
    public interface ISubmitionStartableAPIHandler
    {
        void RegistrateStartableObject(AirportNew.CommonInterfaces.IStartable obj);
        void DeregistrateStartableObject(AirportNew.CommonInterfaces.IStartable obj);
        void CallStartableObjects();
    }
}
