/*
 * Three mode enums for path constraints, each defaulting to its first member.
 */
namespace Spine {
public enum PositionMode {
	Fixed, Percent
}

public enum SpacingMode {
	Length, Fixed, Percent
}

public enum RotateMode {
	Tangent, Chain, ChainScale
}
}
