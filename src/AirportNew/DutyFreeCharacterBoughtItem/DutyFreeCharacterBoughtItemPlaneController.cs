/*
 * Flies the plane to x = 18 over a duration set by Init: 17 seconds with no argument, or the given
 * time, which the level controller sets to the final dialog's length. If Init is never called,
 * _time stays 0.
 */
using AirportNew.CommonAbstractClasses;
using AirportNew.DutyFreeCharacterBoughtItem;
using AirportNew.NonInteractiveEntities;
using DG.Tweening;
using UnityEngine;

namespace AirportNew.DutyFreeCharacterBoughtItem
{
    public class DutyFreeCharacterBoughtItemPlaneController : ABaseController, IPlaneController
    {
        [SerializeField] private NonInteractiveEntities.Plane _plane = null;

        private float _time;

        private float _poinWherePlaneMove= 18f;

        public override void AssertVariables()
        {
        }

        public void Init()
        {
            _time = 17;
        }

        public void Init(float time)
        {
            _time = time;
        }

        public void MakeActions()
        {
            _plane.MoveX(_time,_poinWherePlaneMove);
        }
    }
}
