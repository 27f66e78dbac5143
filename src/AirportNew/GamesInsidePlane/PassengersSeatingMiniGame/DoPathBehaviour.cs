/*
 * Hint behaviour that grows an object to its start scale over 0.7 seconds and then, unless the
 * detector flag is set, moves it forever along a closed Catmull-Rom path through the given local
 * waypoints. Stopping kills the path tween and every other tween on the transform, then shrinks
 * the object to zero. _canPrompt keeps a late grow completion from starting a path.
 */
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using System.Collections.Generic;
    using UnityEngine;
    using DG.Tweening;
    using CommonInterfaces;

    public class DoPathBehaviour : IBehavioral
    {
        private List<Vector3> _wayPoints;
        private Transform _pathBehaviourObject;

        private Tweener _tweener;
        private PathType _pathType;
        
        
        private Vector3 _startScale;
        private float _timeToScale;
        
        
        private bool _detector;
        private bool _canPrompt;

        
        public DoPathBehaviour(
            Transform pathBehaviourObject,
            List<Vector3> wayPoints,
            Vector3 startScale)
        {
            _wayPoints = wayPoints;
            _pathType = PathType.CatmullRom;
            
            _startScale = startScale;
            _timeToScale = .7f;
            
            _pathBehaviourObject = pathBehaviourObject;
        }
        
        
        public void SetDetector(bool detector)
        {
            _detector = detector;
        }
        
        
        public void StartExecuteBehaviour()
        {
            _canPrompt = true;
            
            ScaleToStartSizeAndTriggerDoPath();
        }
        
        
        public void StopExecuteBehaviour()
        {
            if (!object.Equals(_tweener, null))
            {
                _tweener.Kill();
            }

            // Must come before ScaleToZerro. DOKill here also removes a grow tween that is still
            // running, whose completion would otherwise start the path, and calling it after the
            // shrink would kill the shrink too.
            _pathBehaviourObject.DOKill();
            ScaleToZerro();

            _tweener = null;
            
            _canPrompt = false;
        }
        

        private void ScaleToStartSizeAndTriggerDoPath()
        {
            if (!_detector)
            {
                _pathBehaviourObject.DOScale(_startScale, _timeToScale).
                    OnComplete(DoPathProcessLogic);
            }
            else
            {
                _pathBehaviourObject.DOScale(_startScale, _timeToScale);
            }
        }


        private void ScaleToZerro()
        {
            _pathBehaviourObject.DOScale(Vector3.zero, _timeToScale);
        }
        
        
        private void DoPathProcessLogic()
        {
            if (_canPrompt)
            {
                var delay = .5f;
                
                var speed = 3f;

                // The 3 is passed as DOLocalPath's duration argument. After a 0.5 second delay the
                // path loops endlessly (-1) with linear easing, and SetOptions(true) closes it
                // back to the first waypoint.
                _tweener = _pathBehaviourObject.DOLocalPath(_wayPoints.ToArray(), speed, _pathType).
                    SetDelay(delay).
                    SetOptions(true).SetEase(Ease.Linear).SetLoops(-1);
            }
        }
    }
}
