/*
 * Contract for a registry of IAwakable objects: objects register and deregister, and one call runs
 * the registered set.
 */
namespace AirportNew.HelperScriptsCommonToAllGameScenes
{
    public interface ISubmitionAwakableAPIHandler
    {
        void RegistrateAwakableObject(AirportNew.CommonInterfaces.IAwakable obj);
        void DeregistrateAwakableObject(AirportNew.CommonInterfaces.IAwakable obj);
        void CallAwakableObjects
            ();
    }
}
