/*
 * Holds a player type and an Animator reference set in the Inspector, with no behaviour of its
 * own.
 */
using UnityEngine;

public class Mark : MonoBehaviour
{
	public PlayerType playerType;

	public Animator animator;
}
