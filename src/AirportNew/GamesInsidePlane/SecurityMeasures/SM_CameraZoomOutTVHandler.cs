/*
 * Zooms the main camera back out from the TV, the reverse of SM_CameraZoomOnTVHandler. Over 2
 * seconds it eases the orthographic size to 4.5 and the camera to (0, 0, -10), the same view
 * SM_SalonController sets on a first entry.
 */
using AirportNew.TransitionToMiniGameHandler;

using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public class SM_CameraZoomOutTVHandler : ATransitionToMiniGameHandler
    {
        #region VARIABLES
        private Image _fadeElement;
        private Camera _camera;
        #endregion

        private float _orthoSize = 4.5f;
        private Vector3 _endPos = new Vector3(0f, 0f, -10f);

        public SM_CameraZoomOutTVHandler(Camera camera)
        {
            _camera = camera;
            _timeToFade = 1f;
            _timeToDelay = 2f;
        }

        public override void MakeTransition()
        {
            _camera.DOOrthoSize(_orthoSize, _timeToDelay).SetEase(Ease.InOutSine);
            _camera.transform.DOMove(_endPos, _timeToDelay).SetEase(Ease.InOutSine);
        }
    }
}
