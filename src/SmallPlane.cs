/*
 * The small plane that crosses the menu hall's window. While shown it flies sideways at speed;
 * reaching one of the side triggers ("left" or "right") hides it, switches that trigger off and
 * fires "PlaneOnTrigger" with the trigger's name, so PlaneController1 arms the opposite side.
 */
using UnityEngine;

public class SmallPlane : MonoBehaviour {
	public float speed = 3f;
	private float direction = 1f;

	public void Activate() {
		gameObject.SetActive(true);
	}

	public void Deactivate() {
		gameObject.SetActive(false);
	}

	public void ChangeDirection() {
		direction = -direction;
		transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
	}

	void Update() {
		transform.position += new Vector3(direction * speed * Time.deltaTime, 0f, 0f);
	}

	private void OnTriggerEnter2D(Collider2D other) {
		if(other.name == "left" || other.name == "right") {
			other.enabled = false;
			Deactivate();
			EventsManager.Instance.TriggerEvent("PlaneOnTrigger", other.name);
		}
	}
}
