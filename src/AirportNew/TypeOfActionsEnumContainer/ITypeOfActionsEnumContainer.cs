namespace AirportNew.TypeOfActionsEnumContainer
{
    /// <summary>
    /// Marks a container that tells an intermediary which action to invoke.
    /// </summary>
    public interface ITypeOfActionsEnumContainer
    {
    }
}
