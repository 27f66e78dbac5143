/*
 * An empty PropertyAttribute that works purely as a marker on serialized fields.
 */
using UnityEngine;

namespace UnityToolbag
{
	public class SortingLayerAttribute : PropertyAttribute { }
}
