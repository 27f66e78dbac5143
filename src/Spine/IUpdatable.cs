/// <summary> A stateless simple updatable interface. </summary>
namespace Spine {
/// <summary>
/// Spine.IUpdatable, a separate type from the AirportNew.CommonInterfaces IUpdatable that the
/// game's registry uses.
/// </summary>
public interface IUpdatable {
	/// <summary> Applies the component's controlled Skeleton pose. </summary>
	void Update();
}
}
