/*
 * Shared base for payment panels. Awake sets the panel colour and hides the object, so it shows
 * only when activated; each enable repaints it and fires "DestroyPlane". Start fetches the family
 * characters and hides the dog and interior. After a payment, subclasses run ActivateFamily and
 * then ClosePanel, which restores the scene and destroys the panel.
 */
using UnityEngine;
using System.Collections;

public abstract class APaymentInstrument : MonoBehaviour {
	protected Color col;
	protected Character1 Peppa;
	protected Character1 HippoMama;
	protected Character1 George;
	protected Character1 HippoPapa;

	protected EventsManager manager;
	protected float time;
	protected bool GeorgeMove;
	protected bool MamaMove;
	protected bool FatherMove;

	public SpriteRenderer sprite;
	
	protected virtual void Awake() {
		col = HexColorSetter.HexToColor ("FFCC99FF");
		manager = EventsManager.Instance;
		gameObject.SetActive(false);
	}

	protected virtual void Start() {
		PersContainer1 container = PersContainer1.Instanse;
		Peppa = container.Extract("Peppa");
		George = container.Extract("George");
		HippoPapa = container.Extract("HippoPapa");
		HippoMama = container.Extract("HippoMama");
		manager.TriggerEvent("DogChangeStatus",false);
		manager.TriggerEvent("InteriorChangeStatus",false);
	}

	protected virtual void OnEnable() {
		sprite.color = col;
		manager.TriggerEvent("DestroyPlane");
	}

	/// <summary>
	/// time is never reset, so each instance shows the characters once: George after 0.7 s, mama
	/// after 1 s, papa after 1.3 s. The loop ends at 1.4 s, before ClosePanel's 2 s delay.
	/// </summary>
	protected IEnumerator ActivateFamily() {
		while(time < 1.4f) {
			if(time > 0.7f && !GeorgeMove) {
				George.gameObject.SetActive(true);
				GeorgeMove = !GeorgeMove;
			}
			if(time > 1f && !MamaMove) {
				HippoMama.gameObject.SetActive(true);
				MamaMove = !MamaMove;
			}
			if(time > 1.3f && !FatherMove) {
				HippoPapa.gameObject.SetActive(true);
				FatherMove = !FatherMove;
			}
			time += Time.deltaTime;
			yield return null;
		}
	}

	protected void ClosePanel(){
		StopCoroutine(ActivateFamily());
		manager.TriggerEvent("DogChangeStatus",true);
		manager.TriggerEvent("InteriorChangeStatus",true);
		Peppa.gameObject.SetActive(true);
		SoundManager.Instanse.Play("YourTickets");
		EventsManager.Instance.TriggerEvent("DogChangeState","IdleTalkState");
		Destroy(this.gameObject);
	}

}
