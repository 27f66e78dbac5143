using UnityEngine;

namespace UnityToolbag
{
#if UNITY_EDITOR
	static class SortingLayerUtil
	{
		public static void Swap<T>(ref T lhs, ref T rhs)
		{
			T store = rhs;
			rhs = lhs;
			lhs = store;
		}
	}
#endif
}
