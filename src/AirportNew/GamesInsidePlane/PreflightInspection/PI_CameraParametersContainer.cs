/*
 * Fixed camera targets for five panels, each a position plus an orthographic size read through
 * getters; every position keeps z at -10, so only x and y differ between targets.
 */
using UnityEngine;

namespace AirportNew.GamesInsidePlane.PreflightInspection
{
	public class PI_CameraParametersContainer
	{
		/// <summary>
		/// An orthographic size of 2.25 shows 4.5 world units vertically, half of the 9 units seen
		/// at the 4.5 size that PI_CameraZoomOnPanelHandler resets to, so these targets zoom in
		/// twofold.
		/// </summary>
		private Vector3 _leftPanelPosition = new Vector3(-4f, 2.25f, -10f); 
		private float _leftPanelOrthoSize = 2.25f;
		
		private Vector3 _centerPanelPosition= new Vector3(0.1f, 2.25f, -10f); 
		private float _centerPanelOrthoSize = 2.25f;

		private Vector3 _rightPanelPosition = new Vector3(3.9f, 2.25f, -10f); 
		private float _rightPanelOrthoSize = 2.25f;
		
		/// <summary>
		/// The only target with a smaller size, 2.1, so it frames slightly closer than the others.
		/// </summary>
		private Vector3 _dispatcherPanelPosition = new Vector3(-0.2f, -1f, -10f); 
		private float _dispatcherPanelOrtoSize = 2.1f;
		
		private Vector3 _bigLeverPanelPosition = new Vector3(-0.3f, -2.2f, -10f); 
		private float _bigLeverPanelOrthoSize = 2.25f;

		public PI_CameraParametersContainer()
		{
			
		}

		public Vector3 GetLeftPanelPosition()
		{
			return _leftPanelPosition;
		}
		
		public float GetLeftPanelOrthoSize()
		{
			return _leftPanelOrthoSize;
		}
		
		public Vector3 GetCenterPanelPosition()
		{
			return _centerPanelPosition;
		}
			
		public float GetCenterPanelOrthoSize()
		{
			return _centerPanelOrthoSize;
		}
		
		public Vector3 GetRightPanelPosition()
		{
			return _rightPanelPosition;
		}
				
		public float GetRightPanelOrthoSize()
		{
			return _rightPanelOrthoSize;
		}

		public Vector3 GetDispatcherPanelPosition()
		{
			return _dispatcherPanelPosition;
		}
		
		public float GetDispatcherPanelOrthoSize()
		{
			return _dispatcherPanelOrtoSize;
		}
		
		public Vector3 GetBigLeverPanelPosition()
		{
			return _bigLeverPanelPosition;
		}

		/// <summary>
		/// Returns the size paired with GetBigLeverPanelPosition.
		/// </summary>
		public float GertLevelPanelOrthoSize()
		{
			return _bigLeverPanelOrthoSize;
		}

	}
}
