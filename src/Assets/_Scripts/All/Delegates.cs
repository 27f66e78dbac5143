/*
 * Two callback shapes: one receives a Local language value and the other takes nothing.
 */
namespace Assets._Scripts.All
{
    public delegate void Message(Local local);

    public delegate void OnClick();
}
