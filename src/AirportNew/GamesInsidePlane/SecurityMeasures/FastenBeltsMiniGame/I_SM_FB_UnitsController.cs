/*
 * Marks random units as fastened and increments the fastened-unit counter.
 */
namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public interface I_SM_FB_UnitsController
    {
        void SetRandomUnitsAsFasten();
        void IncrementCounterOfFastenUnits();
    }
}
