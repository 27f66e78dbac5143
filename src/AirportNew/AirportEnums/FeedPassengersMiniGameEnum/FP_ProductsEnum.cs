/*
 * Products a passenger can wish for, as IFPClickElement.GetWish returns; UNDETERMINED is 0 and the
 * twelve real products run 1 to 12.
 */
namespace AirportNew.AirportEnums.FeedPassengersMiniGameEnum
{
    public enum FP_ProductsEnum
    {
        UNDETERMINED = 0,
        AERATION,
        APPLE,
        BANANA,
        BREAD,
        CHEESE,
        CORN,
        HAM,
        PEAR,
        POTATO,
        SALAD,
        SAUSAGE,
        WATER
    }
}
