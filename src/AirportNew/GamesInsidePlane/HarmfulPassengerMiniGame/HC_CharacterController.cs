/*
 * Holds a CaptainOfPlane reference assigned in the scene and hands it out through GetCaptain;
 * AssertVariables performs no checks, so an empty field is returned as null.
 */
using AirportNew.CommonAbstractClasses;
using AirportNew.PassangersSeatingsMiniGame.Character;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    /// <summary>
    /// Class for character control
    /// </summary>
    public class HC_CharacterController : ABaseController,IHC_CharacterController
    {
        /// <summary>
        /// Set in the Inspector; nothing in this class assigns it.
        /// </summary>
        [SerializeField]
        private CaptainOfPlane _captain;

        public HC_CharacterController()
        {

        }

        public override void AssertVariables()
        {

        }
        /// <summary>
        /// Return captain object
        /// </summary>
        /// <returns></returns>
        public CaptainOfPlane GetCaptain()
        {
            return _captain;
        }

       

      
    }
}
