/*
 * Zooms the main camera in on the cabin TV. Over _timeToDelay, 2 seconds, it tweens the
 * orthographic size from its current value to 2.65 and moves the camera to (0, 1.85, -10), both
 * with ease-in-out sine. SM_LevelController runs it as a chain step and waits GetTimeToDelay
 * before the next step.
 */
using AirportNew.TransitionToMiniGameHandler;

using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public class SM_CameraZoomOnTVHandler : ATransitionToMiniGameHandler
    {
        #region VARIABLES
        private Image _fadeElement;
        private Camera _camera;
        #endregion

        private float _orthoSize = 2.65f;
        private Vector3 _endPos = new Vector3(0f, 1.85f, -10f);

        public SM_CameraZoomOnTVHandler(Camera camera)
        {
            _camera = camera;
            _timeToFade = 1f;
            _timeToDelay = 2f;
        }

        public override void MakeTransition()
        {
            // The tweens run on their own after this call, so MakeTransition returns at once.
            DOTween.To(()=> _camera.orthographicSize, x=> _camera.orthographicSize = x, _orthoSize, _timeToDelay)
                    .SetEase(Ease.InOutSine);
            _camera.transform.DOMove(_endPos, _timeToDelay).SetEase(Ease.InOutSine);
        }
    }
}
