/*
 * Shows or hides the belt buttons and receives clicks on unfastened or fastened buttons, each call
 * passing the clicked SM_FB_BeltButton.
 */
namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public interface I_SM_FB_TapController
    {
        void ShowBeltButtons();
        void HideBeltButtons();
        void OnClickOnUnfastenButton(SM_FB_BeltButton beltButton);
        void OnClickOnFastenButton(SM_FB_BeltButton smFbBeltButton);
    }
}
