/*
 * Three events of UpdateBonesDelegate pass the animation itself to their handlers, so a handler
 * can read Skeleton from the argument it receives.
 */
using UnityEngine;


namespace Spine.Unity {
public delegate void UpdateBonesDelegate (ISkeletonAnimation animated);

/// <summary>Interface for user components that use an AnimationState.</summary>
public interface ISkeletonAnimation {
	event UpdateBonesDelegate UpdateLocal;
	event UpdateBonesDelegate UpdateWorld;
	event UpdateBonesDelegate UpdateComplete;

	void LateUpdate ();

	Skeleton Skeleton { get; }
}
}
