/*
 * Character states passed to IStateChangable.ChangeStateBehaviour: thirteen values for standing,
 * moving, seated, throwing and mood states, numbered 0 to 12 in declaration order.
 */
namespace AirportNew.AirportEnums.States
{
    public enum StateEnum
    {
        IDLE_STATE,
        MOVE_STATE,
        TAKE_ITEM_STATE,
        IDLE_TALK_STATE,
        JOY_STATE,
        JOY_RUN_STATE,
        IDLE_SEAT_STATE,
        SEAT_TALK_STATE,
        SEAT_PROCESS_STATE,
        SEAT_SLOW_PROCESS_STATE,
        THROW_CURVE_STATE,
        THROW_VERTICAL_STATE,
        BECOME_SAD,
    }
}
