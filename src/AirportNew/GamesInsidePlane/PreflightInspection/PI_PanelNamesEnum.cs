/*
 * Inspection panel names; NONE is 0, the value when no panel is set.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection
{
    public enum PI_PanelNamesEnum
    {
        NONE,
        PANEL_LEFT,
        PANEL_CENTER,
        PANEL_RIGHT,
    }
}
