/*
 * Named integer constants: homePet is implicitly 0, and the other two are set explicitly to 9 and
 * 10.
 */
namespace AirportEnums.XRay.GameWithBag
{
    public enum ConstantsContainer
    {
        homePet,
        forbidenItemInBag = 9,
        countOfThingsInBag = 10
    }
}
