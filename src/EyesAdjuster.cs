/*
 * Turns a character's pupils towards a target: each pupil moves from its rest place by up to
 * Radius in the target's direction. TargetList holds the places the character looks at by turn.
 */
using System.Collections.Generic;
using UnityEngine;

public class EyesAdjuster : MonoBehaviour
{
	public Transform Target;
	public List<Transform> TargetList = new List<Transform>();
	public Transform[] Pupils = new Transform[0];
	public float Radius = 0.05f;

	private Vector3[] restPositions;
	private bool isLooking;

	private void Awake()
	{
		restPositions = new Vector3[Pupils.Length];
		for (int i = 0; i < Pupils.Length; i++)
			restPositions[i] = Pupils[i].localPosition;
	}

	public void SetTarget(Transform target)
	{
		Target = target;
		LookAtStart();
	}

	public void LookAtStart()
	{
		isLooking = true;
	}

	private void Update()
	{
		if (!isLooking || Target == null)
			return;
		for (int i = 0; i < Pupils.Length; i++)
		{
			Transform parent = Pupils[i].parent;
			Vector3 rest = parent != null ? parent.TransformPoint(restPositions[i]) : restPositions[i];
			Vector3 direction = Target.position - rest;
			direction.z = 0f;
			if (direction.magnitude > Radius)
				direction = direction.normalized * Radius;
			Vector3 place = rest + direction;
			Pupils[i].localPosition = parent != null ? parent.InverseTransformPoint(place) : place;
		}
	}
}
