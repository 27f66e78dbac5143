/*
 * Three cloud kinds, valued 0 to 2 in declaration order.
 */
namespace AirportNew.AirportEnums.Clouds
{
    public enum CloudEnum
    {
        GREY_CLOUD,
        PINK_CLOUD,
        WHITE_CLOUD
    }
}
