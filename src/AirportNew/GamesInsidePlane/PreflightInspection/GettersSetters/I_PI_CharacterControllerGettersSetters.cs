/*
 * Read access to the inspection's three characters as ACharacter: the pilot, the second pilot and
 * the dispatcher.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection.GettersSetters
{
    using AirportNew.Character;

    public interface I_PI_CharacterControllerGettersSetters
    {
        ACharacter GetPilot();
        ACharacter GetPilotSecond();
        ACharacter GetDispatcher();
    }
}
