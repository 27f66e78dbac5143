/*
 * Flag bits: OnlyTranslation, 7, combines 1, 2 and 4, and NoScaleOrReflection, 6, is 2 plus 4.
 */
using System;

namespace Spine {
[Flags]
public enum TransformMode : int {
	Normal = 0,
	OnlyTranslation = 7,
	NoRotationOrReflection = 1,
	NoScale = 2,
	NoScaleOrReflection = 6
}
}
