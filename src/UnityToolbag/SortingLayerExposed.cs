/*
 * An empty component offered in the add-component menu; it carries no behaviour itself.
 */
using UnityEngine;

namespace UnityToolbag
{
	[AddComponentMenu("UnityToolbag/Sorting Layer Exposed")]
	public class SortingLayerExposed : MonoBehaviour { }
}
