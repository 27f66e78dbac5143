/*
 * Drifts three clouds toward x = 11.68 with endlessly restarting linear DOTween moves. Awake
 * prepares the target and offset that StartMoveClouds reads.
 */
using DG.Tweening;
using UnityEngine;

using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;

namespace AirportNew.DutyFreeGoToShop
{
	public class CloudController : ABaseCloudController
	{
		private const float _timeToMoveTowardsTarget = 17.0f;
		
		private void Awake()
		{
			_targetPositionOfCloud = new Vector3( 11.68f, 1.59f, 0.0f);
			_offset = new PrimitiveTypesInWrappers.Airport.Offset();
		}

		public override void StartMoveClouds()
		{
			// Durations differ so the clouds stay apart: 17 + 10.4, then 17 + 7.0, then 17
			// seconds.
			_offset.SetOffset( 10.4f);
			_listOfClouds[0].DOMoveX( _targetPositionOfCloud.x, _timeToMoveTowardsTarget + _offset.GetOffset()).SetLoops( -1).SetEase( Ease.Linear);
			_offset.SetOffset( 7.0f);
			_listOfClouds[1].DOMoveX( _targetPositionOfCloud.x, _timeToMoveTowardsTarget + _offset.GetOffset()).SetLoops( -1).SetEase( Ease.Linear);
			_listOfClouds[2].DOMoveX( _targetPositionOfCloud.x, _timeToMoveTowardsTarget).SetLoops( -1).SetEase( Ease.Linear);
		}
		
		public override void AssertVariables(){}
	}
}
