/*
 * An empty component offered in the add-component menu; it holds no data or behaviour.
 */
using UnityEngine;

namespace UnityToolbag
{
	[AddComponentMenu("UnityToolbag/Sorting Layer Changer")]
	public class SortingLayerID : MonoBehaviour { }
}
