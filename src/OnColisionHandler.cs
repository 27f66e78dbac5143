/*
 * When a trigger collider tagged "rack" enters, Peppa switches to "IdleState" and
 * "GeorgeMoveBehFlag" fires; Start sets up the tag list and Peppa.
 */
using System.Collections.Generic;
using UnityEngine;

public class OnColisionHandler : MonoBehaviour {
	List<string> listOfTags;
	Character1 Peppa;

	void Start() {
		listOfTags = new List<string>();
		Peppa = PersContainer1.Instanse.Extract("Peppa");
		FillTags();
	}


	private void OnTriggerEnter2D(Collider2D other) {
		if(listOfTags.Contains(other.gameObject.tag)) {
			Peppa.ChangeStateBehaviour("IdleState");
			EventsManager.Instance.TriggerEvent("GeorgeMoveBehFlag");

		}
	}

	private void FillTags() {
		listOfTags.Add("rack");
	}
}
