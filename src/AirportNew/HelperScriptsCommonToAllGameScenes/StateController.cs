/*
 * Moves a character's animator to the state asked for: each state is a trigger of the character's
 * animator (IDLE_STATE "Idle", IDLE_TALK_STATE "Talk", MOVE_STATE "Move"; the dialogs reset "Idle" and
 * "Talk" after a change).
 */
using AirportNew.AirportEnums.States;
using AirportNew.Character;

namespace AirportNew.HelperScriptsCommonToAllGameScenes
{
    public class StateController
    {
        private ACharacter _character;

        public StateController(ACharacter character)
        {
            _character = character;
        }

        public void ChangeState(StateEnum state)
        {
            // An animator trigger stays set until a transition uses it, so the change happens on
            // the animator's next matching transition, not inside this call.
            _character.GetAnimator().SetTrigger(GetTriggerOfState(state));
        }

        private string GetTriggerOfState(StateEnum state)
        {
            // The returned names must match the animator's trigger parameters exactly; for
            // example, SEAT_PROCESS_STATE maps to "Seat".
            switch (state)
            {
                case StateEnum.MOVE_STATE:
                    return "Move";
                case StateEnum.TAKE_ITEM_STATE:
                    return "TakeItem";
                case StateEnum.IDLE_TALK_STATE:
                    return "Talk";
                case StateEnum.JOY_STATE:
                    return "Joy";
                case StateEnum.JOY_RUN_STATE:
                    return "JoyRun";
                case StateEnum.IDLE_SEAT_STATE:
                    return "IdleSeat";
                case StateEnum.SEAT_TALK_STATE:
                    return "SeatTalk";
                case StateEnum.SEAT_PROCESS_STATE:
                    return "Seat";
                case StateEnum.SEAT_SLOW_PROCESS_STATE:
                    return "SeatSlow";
                case StateEnum.THROW_CURVE_STATE:
                    return "ThrowCurve";
                case StateEnum.THROW_VERTICAL_STATE:
                    return "ThrowVertical";
                case StateEnum.BECOME_SAD:
                    return "Sad";
                // IDLE_STATE, and any state not listed above, falls back to "Idle".
                default:
                    return "Idle";
            }
        }
    }
}
