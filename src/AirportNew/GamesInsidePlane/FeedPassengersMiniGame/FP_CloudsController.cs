/*
 * Scrolls the sky clouds leftward in endless linear loops once StartMoveClouds runs. It uses the
 * cloud list, target position and offset holder from the base class, so OnAwake must run first to
 * set the target and timings. The list needs at least six clouds, at the indices fixed by the
 * constants. Small clouds get fixed durations; big clouds get durations derived from their
 * distance to a farther target and a speed.
 */
using FenveFen;
using UnityEngine;
using DG.Tweening;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class FP_CloudsController: ABaseCloudController,IAwakable
    {
        /// <summary>
        /// Indices into _listOfClouds: three small clouds and then three big ones.
        /// </summary>
        private const int _GREY_CLOUD = 0;
        private const int _PINK_CLOUD = 1;
        private const int _WHITE_CLOUD = 2;
        private const int _BIG_CLOUD_ONE = 3;
        private const int _BIG_CLOUD_TWO = 4;
        private const int _BIG_CLOUD_THREE = 5;

        private float _timeToMove;
        private float _offsetGreyCloud;
        private float _offsetPinkCloud;
        private float _offsetWhiteCloud;

        public override void AssertVariables() { }

        public void OnAwake()
        {
            // The small clouds travel to x = -11.68; with Restart loops, each cycle jumps back to
            // the x the cloud had when its tween was created.
            _targetPositionOfCloud = new Vector3(-11.68f, 1.59f, 0);
            _offset = new PrimitiveTypesInWrappers.Airport.Offset();
            _timeToMove = 4f;

            // These are added to the 4 s base, so grey, pink and white take 9.5, 11.5 and 13.5 s
            // per pass; a longer duration means a slower cloud.
            _offsetGreyCloud = 5.5f;
            _offsetPinkCloud = 7.5f;
            _offsetWhiteCloud = 9.5f;
        }

        #region Move Clouds

        public override void StartMoveClouds()
        {
            MoveSmallClouds();
            MoveBigClouds();
        }

        private void MoveSmallClouds()
        {
            // The one _offset object is set again before each tween, and its value is read
            // straight away into that tween's duration.
            _offset.SetOffset(_offsetGreyCloud);
            // SetLoops(-1) repeats forever, and Ease.Linear keeps the speed constant within a
            // pass.
            _listOfClouds[_GREY_CLOUD].DOMoveX(
                    _targetPositionOfCloud.x,
                    _timeToMove + _offset.GetOffset())
                .SetLoops(-1, LoopType.Restart)
                .SetEase(Ease.Linear);

            _offset.SetOffset(_offsetPinkCloud);
            _listOfClouds[_PINK_CLOUD].DOMoveX(
                    _targetPositionOfCloud.x,
                    _timeToMove + _offset.GetOffset())
                .SetLoops(-1, LoopType.Restart)
                .SetEase(Ease.Linear);

            _offset.SetOffset(_offsetWhiteCloud);
            _listOfClouds[_WHITE_CLOUD].DOMoveX(
                    _targetPositionOfCloud.x,
                    _timeToMove + _offset.GetOffset())
                .SetLoops(-1, LoopType.Restart)
                .SetEase(Ease.Linear);
        }

        private void MoveBigClouds()
        {
            // The big clouds go farther left than the small ones.
            Vector3 targetPosition = new Vector3(-16.68f, 1.59f, 0);
            // The big clouds move at 1.5, 2.0 and 2.5 units per second.
            float speedOfMoveBigClouds = 1.5f;

            float timeToMoveBigCloudOne = GetLengthOfMove(targetPosition, 
                _BIG_CLOUD_ONE, speedOfMoveBigClouds);

            float timeToMoveBigCloudTwo = GetLengthOfMove(targetPosition,  
                _BIG_CLOUD_TWO, speedOfMoveBigClouds + 0.5f);
            
            float timeToMoveBigCloudThree = GetLengthOfMove(targetPosition, 
                _BIG_CLOUD_THREE, speedOfMoveBigClouds + 1f);

            _listOfClouds[_BIG_CLOUD_ONE].DOMoveX(
                    targetPosition.x,
                    timeToMoveBigCloudOne)
                .SetLoops(-1, LoopType.Restart)
                .SetEase(Ease.Linear);
            
            _listOfClouds[_BIG_CLOUD_TWO].DOMoveX(
                    targetPosition.x,
                    timeToMoveBigCloudTwo)
                .SetLoops(-1, LoopType.Restart)
                .SetEase(Ease.Linear);
            
            _listOfClouds[_BIG_CLOUD_THREE].DOMoveX(
                    targetPosition.x,
                    timeToMoveBigCloudThree)
                .SetLoops(-1, LoopType.Restart)
                .SetEase(Ease.Linear);
        }

        /// <summary>
        /// Duration is distance divided by speed, measured from where the cloud is when
        /// StartMoveClouds runs. For example, a cloud at (3.32, 1.59, 0) is 20 units from the
        /// target, so at 1.5 it needs about 13.3 s. The distance is the full 3D gap, but only x is
        /// tweened, so any y difference lengthens the pass.
        /// </summary>
        private float GetLengthOfMove(Vector3 target, int index, float speedOfMove)
        {
            var direction = target -
                            _listOfClouds[index].transform.position;
            var length = direction.magnitude;
            var timeToMove = length / speedOfMove;
            return timeToMove;
        }

        #endregion
    }
}
