/*
 * Drives the sky clouds of the harmful-passenger scene with DOTween. MoveCloudsInCabin sends three
 * specific cabin clouds once to fixed points. StartMoveClouds loops every cloud in the inherited
 * _listOfClouds toward a single point forever. OnAwake only creates the inherited offset.
 */
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    /// <summary>
    /// Class for clouds control
    /// </summary>
    public class HC_CloudController: ABaseCloudController, IAwakable, IHC_CloudController
    {
        /// <summary>
        /// Index variales for clouds that should be hide afte some time
        /// </summary>
        private const int _IN_CAB_FIRST_CLOUD = 0;
        /// <summary>
        /// These indexes require _cloudsInPilotCabin to hold at least three transforms.
        /// </summary>
        private const int _IN_CAB_SECOND_CLOUD = 1;
        private const int _IN_CAB_THRID_CLOUD = 2;
        /// <summary>
        /// Varible that contains clouds thats appears after a while
        /// </summary>
        [Header("Clouds move in cabin")]
        [SerializeField]
        protected List<Transform> _cloudsInPilotCabin;

        public HC_CloudController()
        {

        }

        public override void AssertVariables()
        {
          
        }

        public void OnAwake()
        {
            _offset = new AirportNew.PrimitiveTypesInWrappers.Airport.Offset();
        }
        /// <summary>
        /// Move clouds in cabin
        /// </summary>
        public void MoveCloudsInCabin()
        {
            float timeToMove = 6;
            _cloudsInPilotCabin[_IN_CAB_FIRST_CLOUD].DOMove(new Vector3(2.99f, -1.81f, 0), timeToMove).SetEase(Ease.Linear);
            // All three tweens last 6 linear seconds; the second starts after 1.1 seconds and the
            // third after timeToMove / 2, which is 3.
            _cloudsInPilotCabin[_IN_CAB_SECOND_CLOUD].DOMove(new Vector3(-5.62f, -1.68f, 0), timeToMove).SetEase(Ease.Linear).SetDelay(1.1f);
            _cloudsInPilotCabin[_IN_CAB_THRID_CLOUD].DOMove(new Vector3(1.93f, -1.39f, 0), timeToMove).SetEase(Ease.Linear).SetDelay(timeToMove / 2);
        }
        /// <summary>
        /// Start move clouds
        /// </summary>
        public override void StartMoveClouds()
        {
            float timeToMove = 8;
            float delay = 3;
            for (int i = 0; i < _listOfClouds.Count; i++)
            {
                // SetLoops(-1) repeats forever, restarting from the start position on each cycle;
                // only the cloud at index 1 is held back by 3 seconds, so it moves out of step
                // with the others.
                var tween = _listOfClouds[i].DOMove(new Vector3(-11.19f, -3.93f, 0), timeToMove).SetLoops(-1).SetEase(Ease.Linear);
                if (i == 1)
                {
                    tween.SetDelay(delay);
                }
            }
        }
    }
}
