/*
 * Both properties are get-only, so implementers decide how the data asset and the skeleton come
 * into being.
 */
using UnityEngine;

namespace Spine.Unity {
/// <summary>A component or GameObject that has a SkeletonDataAsset and a Skeleton.</summary>
public interface ISkeletonComponent {
	SkeletonDataAsset SkeletonDataAsset { get; }
	Skeleton Skeleton { get; }
}
}
