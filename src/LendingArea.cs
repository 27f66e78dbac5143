/*
 * Marks one landing zone. Its start line, end line and two target points give approach geometry,
 * and the landing kind picks how its lights flash. A helicopter pad switches every object in
 * lightList together. Other zones light the animated children of two anchors one by one and then
 * turn them off in the same order. Test ranks nearby planes by distance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class LendingArea : MonoBehaviour
{
	private Dictionary<int, FlightControl.PlaneController> planesDictionary;

	public enum TypeLanding
	{
		none,
		plane,
		smallPlane,
		helicopter,
		WaterPlane,
		AirShips,
		Balloons,
	};

	/// <summary>
	/// Each zone's Awake overwrites this, so with several zones it holds only the last one to wake.
	/// </summary>
	public static LendingArea Instance;
	public TypeLanding landing;
	public Transform startLine;
	public Transform endLine;
	public Transform moveTarget;
	public Transform moveTarget1;
	public List<GameObject> lightList;
	public Transform LightsPoint1;
	public Transform LightsPoint2;

	private void Awake()
	{
		Instance = this;

		// Runs before any show call so the zone starts dark; the light references must already be
		// assigned.
		HideLendingLights();
	}

	public void Init()
	{
	}

	private void Update()
	{
		// raycasting
		Raycasting();
	}
	/// <summary>
	/// Start position first, end position second; this is the base of the triangle drawn in
	/// Raycasting.
	/// </summary>
	public List<Vector3> getPoints()
	{
		return new List<Vector3>()
		{
			startLine.position, endLine.position
		};
	}

	public Vector3 getTarget()
	{
		return moveTarget.position;
	}

	public Vector3 getTarget1()
	{
		return moveTarget1.position;
	}

	public void ShowLendingLights()
	{
		if (landing == TypeLanding.helicopter)
		{
			for (int i = 0; i < lightList.Count; i++)
			{
				lightList[i].GetComponent<Animator>().enabled = true;
				lightList[i].SetActive(true);
			}
		} else
		{
			// Passing true includes inactive children, which hidden lights are. The anchor itself
			// is also returned but is lit only if it has an Animator.
			Transform[] lights1 = LightsPoint1.GetComponentsInChildren<Transform>(true);
			Transform[] lights2 = LightsPoint2.GetComponentsInChildren<Transform>(true);

			StartCoroutine(ShowLights(lights1));
			StartCoroutine(ShowLights(lights2));
		}
	}

	IEnumerator ShowLights(Transform[] lights)
	{
		// Stopping first restarts the clip; both anchor coroutines do this at the same moment.
		AudioController.StopSound("signalu na polose posadke");
		AudioController.PlaySound("signalu na polose posadke", AudioController.StreamGroup.FX, 1f, false, 1f);

		for (int i = 0; i < lights.Length; i++)
		{
			if (lights[i].GetComponent<Animator>() != null)
			{
				lights[i].GetComponent<Animator>().enabled = true;
				lights[i].gameObject.SetActive(true);
				// The 0.3 second wait follows only lights with an Animator, so five such lights
				// take 1.5 seconds.
				yield return new WaitForSeconds(0.3f);
			}
		}

		// The off sweep starts after the last wait and runs at the same pace, so every light stays
		// lit equally long: five lights are each lit 1.5 seconds.
		StartCoroutine(HideLights(lights));
	}

	IEnumerator HideLights(Transform[] lights)
	{
		for (int i = 0; i < lights.Length; i++)
		{
			if (lights[i].GetComponent<Animator>() != null)
			{
				lights[i].GetComponent<Animator>().enabled = false;
				lights[i].gameObject.SetActive(false);
				yield return new WaitForSeconds(0.3f);
			}
		}
	}

	public void HideLendingLights()
	{
		if (landing == TypeLanding.helicopter)
		{
			for (int i = 0; i < lightList.Count; i++)
			{
				lightList[i].GetComponent<Animator>().enabled = false;
				lightList[i].SetActive(false);
			}
		} else {
			Transform[] lights1 = LightsPoint1.GetComponentsInChildren<Transform>(true);
			Transform[] lights2 = LightsPoint2.GetComponentsInChildren<Transform>(true);

			for (int i = 0; i < lights1.Length; i++)
			{
				if (lights1[i].GetComponent<Animator>() != null)
				{
					lights1[i].GetComponent<Animator>().enabled = false;
					lights1[i].gameObject.SetActive(false);
				}
			}

			for (int i = 0; i < lights2.Length; i++)
			{
				if (lights2[i].GetComponent<Animator>() != null)
				{
					lights2[i].GetComponent<Animator>().enabled = false;
					lights2[i].gameObject.SetActive(false);
				}
			}
		}
	}

	void Raycasting()
	{
		// Only draws editor debug lines for the start, end and moveTarget triangle; nothing is
		// cast.
		if (startLine != null && endLine != null && moveTarget != null)
		{
			Debug.DrawLine(startLine.position, endLine.position, Color.red); // bottom
			Debug.DrawLine(startLine.position, moveTarget.position, Color.red); // left
			Debug.DrawLine(endLine.position, moveTarget.position, Color.red); // right
		}
	}

	public void Test(Transform child)
	{
		// Tagged planes under child, including child and skipping inactive ones, are keyed by
		// distance. Keys must be unique because Add throws on a repeat. After a landing no plane
		// may be left under child, and then there is none to rank.
		Dictionary<float, FlightControl.PlaneController> dict = new Dictionary<float, FlightControl.PlaneController> (0);

		Transform[] planes = child.GetComponentsInChildren<Transform>();

		foreach (Transform plane in planes)
		{
			if (plane.tag == "green" ||
				plane.tag == "blue" ||
				plane.tag == "red" ||
				plane.tag == "yellow")
			{
				if (plane.GetComponent<FlightControl.PlaneController>() != null)
				{
					dict.Add(Vector3.Distance(plane.position, child.position), plane.GetComponent<FlightControl.PlaneController>());
				}
			}
		}

		// Sorted ascending, so keys[0] is the nearest plane, which gets Boost 3; all others get 1.
		List<float> keys = new List<float>(dict.Keys);
		keys.Sort();

		// наз первый самолет ставим 3
		if (keys.Count > 0) dict[keys[0]].Boost = 3;

		for (int i = 1; i < keys.Count; i++)
		{
			dict[keys[i]].Boost = 1;
		}
	}
}
