/*
 * Contract to save parameters that carry over between scenes.
 */
namespace AirportNew.CommonInterfaces
{
    public interface ISaveParamsHandler
    {
        void SaveBetweenScenesParams();
    }
}
