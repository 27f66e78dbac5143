/*
 * Contract for a link view with one display call and a read-only IsStatic flag that implementers
 * report and callers only read.
 */
namespace FenveFen
{
    /// <summary>
    /// Interface to show image with links to other app, host URL etc.
    /// </summary>
    public interface IExternalLinkView
    {
        bool IsStatic { get; }
        /// <summary>
        /// Shows external link with possible real texture replacing - if use .param == true
        /// </summary>
        /// <param name="param"> If true using loaded internet texture </param>
        void Show(bool param);
    }
}
