/*
 * Hint behaviour that grows an object to its start scale over 0.7 seconds and then, unless the
 * detector flag is set, pulses it endlessly between that scale and one 0.2 smaller on every axis.
 * Stopping kills the stored tween, shrinks the object to zero and clears _canPrompt, so a late
 * grow completion starts no pulse.
 */
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using UnityEngine;
    using DG.Tweening;
    using CommonInterfaces;

    public class ScaleBehaviour : IBehavioral
    {
        private Vector3 _startScale;
        private Tweener _tweener;
        private Transform _scaleBehaviourObject;
        
        private float _timeToScale;
        
        private bool _detector;
        private bool _canPrompt;


        public ScaleBehaviour(Transform scaleBehaviourObject,
            Vector3 startScale, bool detector)
        {
            _scaleBehaviourObject = scaleBehaviourObject;
            _startScale = startScale;
            _detector = detector;
            _timeToScale = .7f;
        }


        /// <summary>
        /// Leaves _detector false, so the pulse runs unless SetDetector(true) is called first.
        /// </summary>
        public ScaleBehaviour(Transform scaleBehaviourObject,
            Vector3 startScale)
        {
            _scaleBehaviourObject = scaleBehaviourObject;
            _startScale = startScale;
            _timeToScale = .7f;
        }


        public void SetDetector(bool detector)
        {
            _detector = detector;
        }


        public void StartExecuteBehaviour()
        {
            _canPrompt = true;

            StartScaling();
        }
        
        
        public void StopExecuteBehaviour()
        {
            if (!object.Equals(_tweener, null))
            {
                _tweener.Kill();
            }

            ScaleToZerro();

            _tweener = null;
            
            _canPrompt = false;
        }


        private void StartScaling()
        {
            if (!_detector)
            {
                // Stored so that a stop during growth kills this tween before its completion can
                // start the pulse.
                _tweener = _scaleBehaviourObject.DOScale(_startScale, _timeToScale).
                    OnComplete(ScalingBehaviourProcess);
            }
            else
            {
                _scaleBehaviourObject.DOScale(_startScale, _timeToScale);
            }
        }


        private void ScaleToZerro()
        {
            _scaleBehaviourObject.DOScale(Vector3.zero, _timeToScale);
        }


        private void ScalingBehaviourProcess()
        {
            if (_canPrompt)
            {
                var maxScale = _startScale;

                // Example: a start scale of (1, 1, 1) pulses down to (0.8, 0.8, 0.8) and back.
                var minScale = new Vector3(
                    maxScale.x - .2f,
                    maxScale.y - .2f,
                    maxScale.z - .2f);

                var duration = .6f;
                
                // Yoyo with -1 loops forever, taking 0.6 seconds each way; storing it in _tweener
                // lets StopExecuteBehaviour kill it.
                _tweener = _scaleBehaviourObject.
                    transform.DOScale(minScale, duration).
                    SetLoops(-1, LoopType.Yoyo);
            }
        }
    }
}
