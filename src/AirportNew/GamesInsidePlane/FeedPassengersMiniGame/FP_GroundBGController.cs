/*
 * Scrolls the ground background. OnAwake initialises each inspector-assigned element, and
 * StartMoveGroundBG then sends every element toward the same end position, so OnAwake must run
 * first.
 */
using System.Collections.Generic;
using AirportNew.CommonAbstractClasses;
using FenveFen;
using UnityEngine;
using AirportNew.CommonInterfaces;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class FP_GroundBGController: ABaseController, IAwakable, IGroundBGController
    {
        [SerializeField]
        [Header("=====BG Elements=====")]
        private List<BackgroundEarthElement> _containerOfGroundBgElements;
        
        [Header("=====Position from bg teleport=====")]
        [SerializeField]
        private Vector3 _endOfMoveBGElement;

        public override void AssertVariables() { }
        
        public void OnAwake()
        {
            for (int i = 0; i < _containerOfGroundBgElements.Count; i++)
            {
                _containerOfGroundBgElements[i].OnAwake();
            }
        }
        
        /// <summary>
        /// Every element gets the same target, _endOfMoveBGElement, which is set in the inspector.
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
