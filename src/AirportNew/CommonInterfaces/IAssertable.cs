/*
 * Contract for objects that check their own variables when asked.
 */
namespace AirportNew.CommonInterfaces
{
    public interface IAssertable
    {
        void AssertVariables();
    }
}
