/*
 * Dialog key set for the duty-free scene, with a single member valued 0.
 */
namespace AirportNew.AirportEnums.DialogsDutyFreeEnum
{
    public enum DialogsDutyFreeEnum
    {
      START_DIALOG_ABOUT_SOUVENIRS,
    }
}
