using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using AirportNew.GamesInsidePlane.FeedPassengersMiniGame;
using System.Collections.Generic;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    /// <summary>
    /// Class for gropund bg controll
    /// </summary>
    public class HC_GroundBGController : ABaseController, IAwakable, IGroundBGController
    {
        /// <summary>
        /// List of ground bg elements, used for move them
        /// </summary>
        [SerializeField]
        [Header("=====BG Elements=====")]
        private List<BackgroundEarthElement> _containerOfGroundBgElements;
        /// <summary>
        /// Position that reach on end move
        /// </summary>
        [SerializeField]
        [Header("=====Position from bg teleport=====")]
        private Vector3 _endOfMoveBGElement;

        public HC_GroundBGController()
        {

        }

        public override void AssertVariables()
        {

        }

        public void OnAwake()
        {
            for (int i = 0; i < _containerOfGroundBgElements.Count; i++)
            {
                _containerOfGroundBgElements[i].OnAwake();
            }
        }
        /// <summary>
        /// Start move ground bg elements
        /// </summary>
        public void StartMoveGroundBG()
        {
            for (int i = 0; i < _containerOfGroundBgElements.Count; i++)
            {
                _containerOfGroundBgElements[i].MoveX(_endOfMoveBGElement);
            }
        }
    }
}
