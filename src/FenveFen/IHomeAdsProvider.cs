/*
 * Extends IAdProvider with a setter that takes a ProviderParams key and an array of IDs.
 */
namespace FenveFen
{
    public interface IHomeAdsProvider : IAdProvider
    {
        void SetHomeAdsIDs(ProviderParams param, string[] ids);
    }
}
