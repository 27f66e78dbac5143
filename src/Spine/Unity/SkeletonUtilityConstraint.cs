/*
 * Abstract base for constraints on a skeleton utility bone: OnEnable caches the bone component and
 * the parent SkeletonUtility, then registers with it, and OnDisable unregisters; subclasses
 * implement DoUpdate.
 */
using UnityEngine;

namespace Spine.Unity {
	/// <summary>Base class for skeleton utility bone world position and rotation constraints.</summary>
	[RequireComponent(typeof(SkeletonUtilityBone)), ExecuteInEditMode]
	public abstract class SkeletonUtilityConstraint : MonoBehaviour {

		protected SkeletonUtilityBone utilBone;
		protected SkeletonUtility skeletonUtility;

		protected virtual void OnEnable () {
			utilBone = GetComponent<SkeletonUtilityBone>();
			// This searches this object and its ancestors, so a SkeletonUtility must be found or
			// the registration fails.
			skeletonUtility = transform.GetComponentInParent<SkeletonUtility>();
			skeletonUtility.RegisterConstraint(this);
		}

		protected virtual void OnDisable () {
			skeletonUtility.UnregisterConstraint(this);
		}

		public abstract void DoUpdate ();
	}
}
