/*
 * Serializable parameter container with one bool, false until SetIsSecondEnter changes it and read
 * back through GetIsSecondEnter.
 */
using AirportNew.ContainersOfSendParametersBetweenScenes;

namespace AirportNew.GamesInsidePlane.PreflightInspection
{
	[System.Serializable]
	public class PI_ExportParams : AContainerOfParams
	{
		private bool _isSecondEnter;

		public PI_ExportParams()
		{
		}

		public void SetIsSecondEnter(bool boolValue)
		{
			_isSecondEnter = boolValue;
		}
		
		public bool GetIsSecondEnter()
		{
			return _isSecondEnter;
		}
	}
}
