/*
 * None is 0, so Left, Right and Middle are numbered 1 to 3.
 */
namespace Zenject
{
    public enum MouseButtons
    {
        None,
        Left,
        Right,
        Middle
    }
}
