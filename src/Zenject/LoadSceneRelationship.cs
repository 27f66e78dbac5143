/*
 * None, value 0, is the default, and Child and Sibling take 1 and 2.
 */
namespace Zenject
{
    /// <summary>
    /// Describes the relationship between the scene currently being loaded,
    /// and the currently active scene
    /// </summary>
    public enum LoadSceneRelationship
    {
        None,
        Child,
        Sibling
    }
}
