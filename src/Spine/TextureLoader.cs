/*
 * Load receives an atlas page and a path, while Unload receives the texture as a plain System
 * object.
 */
using System;

namespace Spine {
public enum TextureWrap {
	MirroredRepeat,
	ClampToEdge,
	Repeat
}

public interface TextureLoader {
	void Load (AtlasPage page, String path);
	void Unload (Object texture);
}
}
