/*
 * Base of the components that take the player's touches through the global InputManager
 * (MaskCamera).
 */
using UnityEngine;

public abstract class InputBase : MonoBehaviour
{
}
