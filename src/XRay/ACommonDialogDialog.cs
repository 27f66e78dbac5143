/*
 * Abstract dialog base that adds only a protected constructor to ADialog.
 */
namespace XRay
{
    public abstract class ACommonDialogDialog : ADialog
    {
        protected ACommonDialogDialog() { }
    }
}
