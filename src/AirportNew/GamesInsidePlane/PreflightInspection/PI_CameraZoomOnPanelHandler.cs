/*
 * Animates a camera to a target view: MakeTransition tweens the orthographic size and the position
 * at the same time, both over one second with InOutQuad easing so they finish together, and
 * ResetCamera tweens back to (0, 0, -10) at size 4.5.
 */
using DG.Tweening;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.PreflightInspection
{
	public class PI_CameraZoomOnPanelHandler
	{
		private Camera _camera;
		private float _timeToDelay = 1f;
		
		private Vector3 _startPosition = new Vector3(0, 0, -10);
		private float _startOrthoSize = 4.5f;
		
		
		public PI_CameraZoomOnPanelHandler(Camera camera)
		{
			_camera = camera;
		}

		public void MakeTransition(Vector3 pos, float orthoSize)
		{
			DOTween.To(() => _camera.orthographicSize, x => _camera.orthographicSize = x, orthoSize, _timeToDelay)
				.SetEase(Ease.InOutQuad);
			_camera.transform.DOMove(pos, _timeToDelay)
				.SetEase(Ease.InOutQuad);
		}

		public void ResetCamera()
		{
			MakeTransition(_startPosition, _startOrthoSize);
		}
	}

}
