namespace AirportNew.TypeOfDialogEnumContainer
{
    /// <summary>
    /// Marks a container that tells a dialog controller which dialog to start.
    /// </summary>
    public interface ITypeOfDialogEnumContainer
    {
    }
}
