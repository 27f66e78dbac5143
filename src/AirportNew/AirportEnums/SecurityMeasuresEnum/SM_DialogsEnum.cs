/*
 * Seven safety-briefing dialog keys for the security-measures game, valued 0 to 6 in declaration
 * order.
 */
namespace AirportNew.AirportEnums.SecurityMeasuresEnum
{
    public enum SM_DialogsEnum
    {
        GLAD_TO_SEE_YOU,
        CLOSE_BELTS,
        DISABLE_CELL_PHONES,
        NO_SMOKING,
        OBEY_THE_STEWARDESS,
        HAPPY_FLYING,
        CLOSE_BELTS_OUR_PLANE_GO_ON_RUNWAY,
    }
}
