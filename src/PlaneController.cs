/*
 * Times the small plane's appearances and switches two side colliders. FlyExecute adds
 * Time.deltaTime, so it must be called once per frame. While the plane is hidden and IsFly is set,
 * it waits a random 12 to 20 seconds, or the time given to SetTime. It then shows the plane and
 * reverses its direction on every flight after the first. Dispose unsubscribes and destroys the
 * scene objects found in the constructor.
 */
using UnityEngine;
using System;
using UnityEngine.Events;

public class PlaneController1 : IDisposable {
	private SmallPlane plane;
	private GameObject filters;
	private float timer;
	private float timeQuantity;
	private BoxCollider2D right;
	private BoxCollider2D left;
	string leftCol;
	string rightCol;

	public PlaneController1() {
		plane = GameObject.Find("Plane").GetComponent<SmallPlane>();
		plane.Deactivate();
		IsFly = false;
		IsFirstFly = true;
		timer = timeQuantity = 0f;

		leftCol = "left";
		rightCol = "right";

		// The left collider starts disabled; the first "PlaneOnTrigger" whose value is not "left"
		// enables it.
		left = GameObject.Find("left").GetComponent<BoxCollider2D>();
		left.enabled = false;
		right = GameObject.Find("right").GetComponent<BoxCollider2D>();

		filters = GameObject.FindGameObjectWithTag("Filter");
		filters.gameObject.SetActive(false);

		EventsManager.Instance.StartListening("PlaneOnTrigger",ActivateColliders);
	}

	public bool IsFly {
		get;
		set;
	}

	public bool IsFirstFly {
		get;
		set;
	}

	public void FlyExecute() {
		if( !plane.gameObject.activeInHierarchy && IsFly ) {
			SetTimer();
			StartTimer();
			if(timer >= timeQuantity) {
				plane.Activate();
				if(!IsFirstFly) {
					plane.ChangeDirection();
				}
				if(IsFirstFly) {
					IsFirstFly = false;
				}
				// Zeroing both makes SetTimer draw a fresh random wait for the next flight.
				timer = 0f;
				timeQuantity = 0f;
			}
		}
	}

	public void ActivatePlane() {
		plane.Activate();
	}

	public void ActivateFilters() {
		filters.gameObject.SetActive(true);
	}

	public void DeactivatePlane() {
		plane.Deactivate();
	}

	/// <summary>
	/// A count of 0 leaves both at zero, so SetTimer replaces it with a random wait; SetTime(3)
	/// shows the plane after about 3 seconds of FlyExecute calls.
	/// </summary>
	public void SetTime(float count) {
		timer = 0f;
		timeQuantity = count;
	}

	private void SetTimer() {
		if(timeQuantity == 0f && timer == 0f) {
			timeQuantity = UnityEngine.Random.Range(12f,20f);
		}
	}

	private void StartTimer() {
		timer += Time.deltaTime;
	}

	private void ActivateColliders(string col) {
		if(col == leftCol) {
			if(right != null) {
				right.enabled = true;
			}
		} else {
			if(left != null) {
				left.enabled = true;
			}
		}
	}

	public void Dispose(){
		EventsManager.Instance.StopListening("PlaneOnTrigger", ActivateColliders);
		MonoBehaviour.Destroy(plane.gameObject);
		MonoBehaviour.Destroy(filters.gameObject);
		MonoBehaviour.Destroy(left.gameObject);
		MonoBehaviour.Destroy(right.gameObject);
	}

}
