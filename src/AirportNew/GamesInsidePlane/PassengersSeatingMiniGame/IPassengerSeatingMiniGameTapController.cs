using AirportNew.AirportEnums;
using AirportNew.CommonAbstractClasses;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    /// <summary>
    /// Receives tapped seat elements to check, is given a ColorsEnum colour through SetColor, and
    /// takes an AIntermediary to invoke.
    /// </summary>
    public interface IPassengerSeatingMiniGameTapController
    {
        void ReceiveClickElementAndCheckIt(IClickItemInPassengersSeatingMiniGame clickElement);
        void SetColor(ColorsEnum color);
        void SetIntermediaryIvoker(AIntermediary intermediary);
    }
}
