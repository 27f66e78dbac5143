/*
 * Receives the seat colours as a list of ColorsEnum values.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public interface I_SM_SeatingsControllerExportParams
    {
        void SetColorsEnumsExport(List<ColorsEnum> colorsEnum);
    }
}
