/*
 * Contract for a registry of IUpdatable objects: objects register and deregister, and one call
 * runs the registered set.
 */
namespace AirportNew.HelperScriptsCommonToAllGameScenes
{
    public interface ISubmitionSUpdatableAPIHandler
    {
        void RegistrateUpdatableObject(AirportNew.CommonInterfaces.IUpdatable obj);
        void DeregistrateUpdatableObject(AirportNew.CommonInterfaces.IUpdatable obj);
        void CallUpdatableObjects();
    }
}
