/*
 * Contract for reading an object's colour as a ColorsEnum value.
 */
using AirportNew.AirportEnums;

namespace AirportNew.CommonInterfaces
{
    public interface IColorReturnable
    {
        ColorsEnum GetColor();
    }
}
