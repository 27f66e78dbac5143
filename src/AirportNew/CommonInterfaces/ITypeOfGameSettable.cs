/*
 * Receives the IsTwoPlusChosen flag; several mini-game controller interfaces inherit it.
 */
namespace AirportNew.CommonInterfaces
{
    public interface ITypeOfGameSettable
    {
        void SetIsTwoPlusChosen(bool detector);
    }
}
