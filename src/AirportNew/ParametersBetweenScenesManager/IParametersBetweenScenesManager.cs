/*
 * Contract for keeping an AContainerOfParams across scene loads: serialize it into memory, read it
 * back, then clear that memory.
 */
using AirportNew.ContainersOfSendParametersBetweenScenes;

namespace AirportNew.ParametersBetweenScenesManager
{
    public interface IParametersBetweenScenesManager
    {
        void SerializeInMemory(AContainerOfParams paramsBetweenScenes);
        AContainerOfParams DeSerializeFromMemory();
        void ClearMemory();
    }
}
