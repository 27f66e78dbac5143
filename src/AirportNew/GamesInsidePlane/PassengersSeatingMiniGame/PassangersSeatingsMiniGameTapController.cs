/*
 * Checks taps in the seating mini game and plays the luggage sounds. A tap is compared with the
 * passenger color set by SetColor. A match sends the can-take-place action and then the
 * stop-prompts action through the intermediary, while a mismatch sends the not-your-place action.
 * SetIntermediaryIvoker must be called before any tap. Separately, OnAwake subscribes to a named
 * sound event, and each time that event fires a pair of delays is chosen and a sound coroutine
 * starts.
 */
using System.Collections;
using AirportNew.AirportEnums;
using PassengerSeatingMiniGameEnum = AirportNew.AirportEnums.PassengerSeatingMiniGameEnum;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using AirportNew.TypeOfActionsEnumContainer.InsidePlane;
using AirportEventsHandler;
using UnityEngine;
using UnityEngine.Events;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public class PassangersSeatingsMiniGameTapController : ABaseController, IAwakable, IPassengerSeatingMiniGameTapController
    {
        private  AIntermediary _intermediary;
        private PassengersSeatingMiniGameActionsEnumContainer _actionEnumContainer;
        private ColorsEnum _currentColor;
        private EventsHandler _eventsHandler1;
        private int _passCounter;
        private float _before;
        private float _after;

        public override void AssertVariables()
        {
            
        }
        
        public void OnAwake()
        {
            // One action container is reused for every request, and its action is replaced before
            // each invoke.
            _actionEnumContainer = new PassengersSeatingMiniGameActionsEnumContainer();
            _passCounter = 0;
            _eventsHandler1 = new EventsHandler();
            _eventsHandler1.Subscribe("Sounds->LuggageSoundsPoint", LuggageSoundsPoint);
        }

        public void ReceiveClickElementAndCheckIt(IClickItemInPassengersSeatingMiniGame clickElement)
        {
            if (clickElement.GetColorOfCurentTapItem() == _currentColor)
            {
                // The container holds one action at a time, so the dialog action is invoked first
                // and the stop-prompts action is set and invoked afterwards.
                _actionEnumContainer.SetDutyFreeActionsEnum(PassengerSeatingMiniGameEnum
                    .PassengersInsidePlaneActionsEnum.CAN_TAKE_PLACE_DIALOG_ACTION);
                _intermediary.InvokeLoadLevelAndOtherActions(_actionEnumContainer);
                _actionEnumContainer.SetDutyFreeActionsEnum(
                    PassengerSeatingMiniGameEnum.PassengersInsidePlaneActionsEnum.STOP_PROMPTS);
                _intermediary.InvokeLoadLevelAndOtherActions(_actionEnumContainer);
            }
            else
            {
                _actionEnumContainer.SetDutyFreeActionsEnum(PassengerSeatingMiniGameEnum
                    .PassengersInsidePlaneActionsEnum.NOT_YOUR_PLACE_DIALOG_ACTION);
                _intermediary.InvokeLoadLevelAndOtherActions(_actionEnumContainer);
            }
        }

        public void SetColor(ColorsEnum color)
        {
            _currentColor = color;
        }

        public void SetIntermediaryIvoker(AIntermediary intermediary)
        {
            _intermediary = intermediary;
        }

        public void LuggageSoundsPoint()
        {
            // While the counter is 0 or 1 (the first two calls), the delays are 0.2 s and 0.75 s.
            // From the third call on they are 0.85 s and 1.1 s, and the counter is never reset
            // here.
            if (_passCounter == 0 || _passCounter == 1)
            {
                _before = 0.2f;
                _after = 0.75f;
            }
            else
            {
                _before = 0.85f;
                _after = 1.1f;
            }
            _passCounter++;
            // The coroutine runs up to its first yield straight away, so _before is read now.
            // _after is read only after that wait, so a call arriving in between changes the
            // second delay of the running coroutine.
            StartCoroutine(nameof(ActivateSounds));
        }

        private IEnumerator ActivateSounds()
        {
            // Two sounds play in turn, each after its own delay.
            yield return new WaitForSeconds(_before);
            AudioController.PlaySound("Zvyk zaleta", AudioController.StreamGroup.FX, 1f,
                false, 1f);
            yield return new WaitForSeconds(_after);
            AudioController.PlaySound("Bagaj", AudioController.StreamGroup.FX, 1f,
                false, 1f);
        }
    }
}
