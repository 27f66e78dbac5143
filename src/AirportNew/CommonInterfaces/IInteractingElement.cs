/*
 * Receives through SetCloudToHandle the AInteractingElement a cloud should handle; IPromptsHandler
 * inherits this.
 */
using AirportNew.CommonAbstractClasses;

namespace AirportNew.CommonInterfaces
{
    public interface IInteractingElement
    {
        void SetCloudToHandle(AInteractingElement item);
    }
}
