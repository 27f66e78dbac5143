/*
 * Passenger character for this scene that exposes its list of sprite renderers, so a controller
 * can change all of them together. SM_FB_CharacterController fetches this list through
 * I_SM_PassengerGettersSetters and sets each renderer's sorting layer.
 */
using System.Collections.Generic;

using AirportNew.Character;

using UnityEngine;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public class SM_Passenger : ACharacter, I_SM_PassengerGettersSetters
    {
        #region UNITY INSPECTOR VARIABLES
        [SerializeField] private List<SpriteRenderer> _spriteRendererContainer;
        #endregion

        #region UNITY METHODS
        private void Start()
        {
            AssertVariables();
        }
        #endregion

        #region INIT
        private void AssertVariables()
        {
        }
        #endregion

        public List<SpriteRenderer> GetSpriteRendererContainer()
        {
            return _spriteRendererContainer;
        }
    }
}
