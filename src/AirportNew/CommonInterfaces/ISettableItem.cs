/*
 * Contract with a single parameterless SetItem call.
 */
namespace AirportNew.CommonInterfaces
{
    public interface ISettableItem
    {
        void SetItem();
    }
}
