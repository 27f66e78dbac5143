/*
 * Receives the passenger names passed into the fasten-belts game, in the same shape the other
 * character controllers use.
 */
using System.Collections.Generic;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public interface I_SM_FB_CharacterControllerExportParams
    {
        void SetNamesOfPassengersExport(List<string> namesOfPassengers);
    }
}
