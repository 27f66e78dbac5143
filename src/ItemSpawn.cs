/*
 * Marks the place in the old scenes (Scene3, Scene5) where the things to pack or to check lie; the
 * scene removes it, with them, when its game ends.
 */
using UnityEngine;

public class ItemSpawn : MonoBehaviour
{
}
