using AirportNew.CommonAbstractClasses;
using DG.Tweening;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    /// <summary>
    /// Class for display controller
    /// </summary>
    public class HC_DisplayController : ABaseController, IHC_DisplayController
    {
        /// <summary>
        /// Sprite renderer
        /// </summary>
        [SerializeField]
        private SpriteRenderer _display;

        public HC_DisplayController()
        {

        }

        public override void AssertVariables()
        {

        }
        /// <summary>
        /// Turn on display
        /// </summary>
        /// <returns></returns>
        public float TurnOnDisplay()
        {
            float time = 1;
            float target = 0;
            _display.DOFade(target, time);
            return time;
        }
        /// <summary>
        /// Turn off display
        /// </summary>
        /// <returns></returns>
        public float TurnOffDisplay()
        {
            float time = 1;
            float target = 1;
            _display.DOFade(target, time);
            return time;
        }
    }
}
