/*
 * On Awake, moves the assigned transform to a fixed local position and a uniform 0.1 scale,
 * overriding what the scene set.
 */
using UnityEngine;

public class ShadowOfLizardSetter : MonoBehaviour
{
	[SerializeField]
	private Transform sizeOfShadow;

	private void Awake()
	{
		sizeOfShadow.localPosition = new Vector3(2.213f, -3.452f, 0);
		sizeOfShadow.localScale = new Vector3(0.1f, 0.1f, 0.1f);
	}
}
