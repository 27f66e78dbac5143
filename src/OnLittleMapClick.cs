/*
 * Opens the big map. Since OnMouseUpAsButton is a Unity message, the handler runs on a click over
 * this collider as well as on the named event. It sets IsClicked, which nothing here resets, and
 * fires "BigMapActivate". The first instance becomes Instanse, and OnDestroy clears it.
 */
using UnityEngine;
using SoundAndMuteLogic;

public class OnLittleMapClick : MonoBehaviour {

	public OnLittleMapClick() {
		
	}
	
	public static OnLittleMapClick Instanse {
		get;
		private set;
	}

	public bool IsClicked {
		get;
		private set;
	}

	void Awake() {
		EventsManager.Instance.StartListening("OnLittleMapClick->OnMouseUpAsButton",OnMouseUpAsButton);
		if(Instanse == null) {
			Instanse = this;
		}
	}

	private void OnMouseUpAsButton() {
		IsClicked = true;
		EventsManager.Instance.TriggerEvent("BigMapActivate");
	}
	
	void OnDestroy() {
		EventsManager.Instance.StopListening("OnLittleMapClick->OnMouseUpAsButton",OnMouseUpAsButton);
		if(Instanse == this) {
			Instanse = null;
		}
	}
}
