/*
 * Payment instrument controller for the payment mini games; it is given a sound manager and an
 * AIntermediary to invoke.
 */
using AirportNew.CommonAbstractClasses;
using AirportNew.SoundManager;

namespace AirportNew.DutyFreeMiniGamesWithPayment
{
    public interface IPaymentInstrumentMiniGamesWithPaymentController
    {
        void SetSoundManager(ISoundManager soundManager);
        void SetIntermediaryIvoker(AIntermediary intermediary);
    }
}
