/*
 * Contract for one registry of both IAwakable and IStartable objects.
 */
namespace AirportNew.HelperScriptsCommonToAllGameScenes
{
    public interface ISubmitionAwakableAndStartAPIHandler : ISubmitionAwakableAPIHandler, ISubmitionStartableAPIHandler
    {
    }
}
