/*
 * Four screen directions; Up comes first, so it is the default value.
 */
namespace IxlaLia
{
    public enum Directions
    {
        Up,
        Down,
        Left,
        Right
    }
}
