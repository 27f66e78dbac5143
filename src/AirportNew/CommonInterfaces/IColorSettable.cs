/*
 * Contract for assigning a ColorsEnum colour, the counterpart of IColorReturnable.
 */
using AirportNew.AirportEnums;

namespace AirportNew.CommonInterfaces
{
    public interface IColorSettable
    {
        void SetColor(ColorsEnum color);
    }
}
