/*
 * Moves three cloud objects across the screen with DOTween. OnAwake sets the target X, a shared
 * Offset helper, a base duration and one extra duration per cloud, and StartMoveClouds then starts
 * one endless linear X tween on each cloud. OnAwake must run before StartMoveClouds, because the
 * tweens read all of those fields, and the inherited cloud list needs at least three entries.
 */
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using AirportNew.PrimitiveTypesInWrappers.Airport;
using DG.Tweening;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public class PassangersSeatingsMiniGameCloudController : ABaseCloudController, IAwakable
    {
        private float _timeToMove;
        private float _offsetGreyCloud;
        private float _offsetPinkCloud;
        private float _offsetWhiteCloud;

        public override void AssertVariables()
        {
            
        }
        
        public void OnAwake()
        {
            _targetPositionOfCloud = new Vector3(11.68f, 1.59f, 0f);
            _offset = new Offset();
            _timeToMove = 45f;
            _offsetGreyCloud = 15.5f;
            _offsetPinkCloud = 17.5f;
            _offsetWhiteCloud = 19.5f;
        }

        public override void StartMoveClouds()
        {
            // The single _offset is overwritten before each tween and read straight away, so each
            // set must stay right before its own read.
            _offset.SetOffset(_offsetGreyCloud);
            // The duration is 45 plus the offset, giving 60.5, 62.5 and 64.5 seconds, so each
            // cloud moves at its own speed. With SetLoops(-1) and DOTween's default Restart loop
            // type, each cycle starts again from the cloud's starting X.
            _listOfClouds[0].DOMoveX(_targetPositionOfCloud.x, _timeToMove + _offset.GetOffset())
                .SetLoops(-1)
                .SetEase(Ease.Linear);
            _offset.SetOffset(_offsetPinkCloud);
            _listOfClouds[1].DOMoveX(_targetPositionOfCloud.x, _timeToMove + _offset.GetOffset())
                .SetLoops(-1)
                .SetEase(Ease.Linear);
            _offset.SetOffset(_offsetWhiteCloud);
            _listOfClouds[2].DOMoveX(_targetPositionOfCloud.x, _timeToMove + _offset.GetOffset())
                .SetLoops(-1)
                .SetEase(Ease.Linear);
        }
    }
}
