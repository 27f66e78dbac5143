/*
 * Paired start and stop calls for an object's ongoing behaviour.
 */
namespace AirportNew.CommonInterfaces
{
    public interface IBehavioral
    {
        void StartExecuteBehaviour();
        void StopExecuteBehaviour();
    }
}
