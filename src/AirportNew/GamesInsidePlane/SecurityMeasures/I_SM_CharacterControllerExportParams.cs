/*
 * Receives the list of passenger names for the security-measures game.
 */
using System.Collections.Generic;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public interface I_SM_CharacterControllerExportParams
    {
        void SetNamesOfPassengersExport(List<string> namesOfPassengers);
    }
}
