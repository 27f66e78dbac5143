/*
 * Character depth layers in the cabin, background to foreground, valued 0 to 2.
 */
namespace AirportNew.AirportEnums
{
    public enum SortingSalonLevelEnum
    {
        Character_BG,
        Character_MG,
        Character_FG
    }
}
