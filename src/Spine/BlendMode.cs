/*
 * Blend modes written in lowercase, numbered 0 to 3 from normal to screen.
 */
namespace Spine {
public enum BlendMode {
	normal, additive, multiply, screen
}
}
