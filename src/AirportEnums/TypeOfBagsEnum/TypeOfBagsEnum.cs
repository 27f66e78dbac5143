/*
 * Five bag size categories, declared from Large down to Smallest, valued 0 to 4.
 */
namespace AirportEnums.TypeOfBagsEnum
{
    public enum TypeOfBagsEnum
    {
        Large, Average, Normal, Small, Smallest
    }
}
