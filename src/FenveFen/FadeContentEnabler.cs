/*
 * Marks SceneLoader's fade screen: SceneLoader adds it to the screen once, beside the CanvasGroup
 * it fades, and turns the screen on and off itself.
 */
using UnityEngine;

namespace FenveFen
{
	public class FadeContentEnabler : MonoBehaviour
	{
	}
}
