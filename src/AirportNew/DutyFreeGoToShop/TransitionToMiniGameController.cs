/*
 * TransitionToMiniGame forwards to an ITransitional, and GetTimeToDelay reports no delay, so a
 * caller waiting on it continues at once.
 */
using UnityEngine;
using UnityEngine.UI;

using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;

namespace AirportNew.DutyFreeGoToShop
{
	public class TransitionToMiniGameController : ABaseController, ITransitionToMiniGameController
	{
		[SerializeField] 
		private Camera _camera;
		private ITransitional _transitional;
		private Image _fadeElement;
		
		protected override void Start(){}
		
		public void TransitionToMiniGame()
		{
			_transitional.MakeTransition();
		}

		public float GetTimeToDelay()
		{
			return 0.0f;
		}
		
		public override void AssertVariables(){}
	}
}
