/// <summary> A constraint that limits or sets the world space pose for the skeleton, a bone, or a slot's bone based
/// on the pose of other bones or meshes. When a constraint is applied, the constrained bones or meshes are in a temporarily
/// posed state. If another constraint comes after the constraint, its pose may override the pose of the previous constraint.
/// <para>
/// See <a href="http://esotericsoftware.com/spine-constraints">Constraints</a> in the Spine User Guide.</para> </summary>
namespace Spine {
/// <summary>
/// Every constraint is also an IUpdatable, so its Update applies it. Order is read-only here, and
/// code must handle the value -1 before using it as a position in the update order.
/// </summary>
public interface IConstraint : IUpdatable {
	/** @return -1 if the constraint has not yet been sorted. */
	int Order { get; }
}
}
