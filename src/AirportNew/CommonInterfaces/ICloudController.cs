/*
 * Contract with a single call that starts cloud movement.
 */
namespace AirportNew.CommonInterfaces
{
    public interface ICloudController
    {
        void StartMoveClouds();
    }
}
