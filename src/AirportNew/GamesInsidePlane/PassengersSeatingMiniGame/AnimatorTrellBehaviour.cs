/*
 * Hint behaviour that grows a transform back to its start scale over 0.7 seconds and then fires
 * the animator's Trill trigger. On stop it shrinks the transform to zero and fires Idle.
 * _canPrompt is set on start and cleared on stop, so a grow tween that finishes after
 * StopExecuteBehaviour does not fire Trill.
 */
using DG.Tweening;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using UnityEngine;
    using CommonInterfaces;

    public class AnimatorTrellBehaviour : IBehavioral
    {
        private Transform _activeObject;
        
        private Vector3 _startScale;

        private Animator _animator;
        private float _timeToScale;
        
        private bool _detector;
        private bool _canPrompt;
        

        public AnimatorTrellBehaviour(Transform activeObject, Animator animator, Vector3 startScale)
        {
            _startScale = startScale;
            // Both the grow tween and the shrink tween use this 0.7 second duration.
            _timeToScale = .7f;

            _animator = animator;
            
            _activeObject = activeObject;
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
            ScaleToZerro();
            
            // The trigger names must match parameters defined in the Animator controller.
            _animator.SetTrigger("Idle");

            _canPrompt = false;
        }
        

        private void ScaleToStartSizeAndTriggerDoPath()
        {
            if (!_detector)
            {
                _activeObject.DOScale(_startScale, _timeToScale).
                    OnComplete(StartTrillAnim);
            }
            else
            {
                _activeObject.DOScale(_startScale, _timeToScale).
                    OnComplete(StartTrillAnim);
            }
        }


        private void ScaleToZerro()
        {
            _activeObject.DOScale(Vector3.zero, _timeToScale);
        }


        /// <summary>
        /// Runs as the grow tween's completion callback.
        /// </summary>
        private void StartTrillAnim()
        {
            if (_canPrompt)
            {
                _animator.SetTrigger("Trill");
            }
        }
    }
}
