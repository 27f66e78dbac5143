/*
 * Gives the fasten-belts tap controller its SM_FB_Intermediary.
 */
namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public interface I_SM_FB_TapControllerInitData
    {
        void InitIntermediary(SM_FB_Intermediary intermediary);
    }
}
