/*
 * Hands out the pilot, second pilot and dispatcher characters assigned in the inspector. Each
 * getter returns the serialized reference as it is, so an unassigned field yields null. Start
 * calls AssertVariables once when the component starts.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection
{
    using UnityEngine;
    using Character;
    using GettersSetters;

    public class PI_CharacterController : MonoBehaviour,
                                          I_PI_CharacterControllerGettersSetters
    {
        [SerializeField] private ACharacter _pilot;
        [SerializeField] private ACharacter _pilotSecond;
        [SerializeField] private ACharacter _dispatcher;


        private void Start()
        {
            AssertVariables();
        }


        private void AssertVariables()
        {
        }


        public ACharacter GetPilot()
        {
            return _pilot;
        }


        public ACharacter GetPilotSecond()
        {
            return _pilotSecond;
        }


        public ACharacter GetDispatcher()
        {
            return _dispatcher;
        }
    }
}
