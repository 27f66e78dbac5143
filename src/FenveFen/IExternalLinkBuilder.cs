namespace FenveFen
{
    /// <summary>
    /// Interface to show link to other app, host URL, etc.
    /// </summary>
    public interface IExternalLinkBuilder
    {
        /// <summary>
        /// Enables interactive GameObject and provide method(s) to open external link.
        /// </summary>
        void CreateLink();

        /// <summary>
        /// Destroys GameObject that provide button Event.
        /// </summary>
        void DestroyLink();
    }
}
