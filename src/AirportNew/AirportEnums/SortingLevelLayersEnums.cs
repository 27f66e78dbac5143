/*
 * Three depth layers, from background to foreground, valued 0 to 2.
 */
namespace AirportNew.AirportEnums
{
    public enum SortingLevelLayersEnums
    {
        BACKGROUND,
        MIDDLEGROUND,
        FOREGROUND,
    }
}
