/*
 * A dialog that reports its running time as a float and can be reset to its initial state.
 */
namespace AirportNew.CommonInterfaces
{
    public interface IDialog
    {
        float GetTimeOfDialog();
        void SetDialogToInitialState();
    }
}
