/*
 * Abstract base for cloud controllers. It gives subclasses an inspector list of cloud transforms,
 * a target position and an Offset. Subclasses must implement StartMoveClouds as well as
 * AssertVariables.
 */
using System.Collections.Generic;
using AirportNew.CommonInterfaces;
using AirportNew.ImitationMainScenesLevelLoader;
using AirportNew.PrimitiveTypesInWrappers.Airport;
using AirportNew.SoundManager;
using UnityEngine;

namespace AirportNew.CommonAbstractClasses
{
    public abstract class ABaseCloudController : ABaseController, ICloudController
	{
		[SerializeField]
		protected List<Transform> _listOfClouds;
		protected Vector3 _targetPositionOfCloud;
        protected Offset _offset;

        public abstract void StartMoveClouds();
	}
}
