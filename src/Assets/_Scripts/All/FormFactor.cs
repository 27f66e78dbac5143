/*
 * Five size tiers, ordered from Biggest at 0 down to Mini at 4.
 */
namespace Assets._Scripts.All
{
    public enum FormFactor
    {
        Biggest,
        Big,
        Middle,
        Small,
        Mini
    }
}
