/*
 * Receives the list of seat colours, as ColorsEnum values, passed into the fasten-belts game.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public interface I_SM_FB_SeatingsControllerExportParams
    {
        void SetColorsEnumsExport(List<ColorsEnum> colorsEnum);
    }
}
