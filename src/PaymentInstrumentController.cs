/*
 * Creates all four payment instruments up front, then keeps exactly one and destroys the rest.
 * InitPaymentInstrument instantiates two card terminals and two change-counting panels from
 * Resources. Each is keyed by age group ("2+" or "5+") and kind, and all are parented under one
 * transform. SetPayment picks the kind at random, takes the group from TypeOfGame and empties the
 * dictionary, so calls must go InitPaymentInstrument, SetPayment, then ChangeState.
 */
using UnityEngine;
using System.Collections.Generic;

public class PaymentInstrumentController {
	/// <summary>
	/// The instrument kept by SetPayment; it is null until then, so ChangeState needs SetPayment to
	/// run first.
	/// </summary>
	private APaymentInstrument payment;
	private Dictionary<string,APaymentInstrument> collection;

	public PaymentInstrumentController() {
		collection = new Dictionary<string, APaymentInstrument>();
	}

	/// <summary>
	/// 0 selects the "2+" instruments; any other value selects the "5+" ones.
	/// </summary>
	public int TypeOfGame {
		get;
		set;
	}

	public void InitPaymentInstrument (Transform parent) {
		APaymentInstrument terminalTwoPlus = MonoBehaviour.Instantiate(Resources.Load<CardPayment2plus1>("Prefabs/TerminalTwoPlus"));
		terminalTwoPlus.gameObject.transform.position = new Vector3(0,-0.11f,0);
		terminalTwoPlus.gameObject.transform.localPosition = new Vector3(0f,-0.11f,0f);
		collection.Add("2+terminal",terminalTwoPlus);

		APaymentInstrument moneyTwoPlus = MonoBehaviour.Instantiate(Resources.Load<MoneyPayment2plus1>("Prefabs/MoneyPaymantTwoPlus"));
		moneyTwoPlus.gameObject.transform.position = new Vector3(0,-1.27f,0);
		moneyTwoPlus.gameObject.transform.localPosition = new Vector3(0f,-1.27f,0f);
		collection.Add("2+money",moneyTwoPlus);

		APaymentInstrument terminal = MonoBehaviour.Instantiate(Resources.Load<CardPayment>("Prefabs/Terminal"));
		terminal.gameObject.transform.position = new Vector3(0.08f,-0.11f,0);
		terminal.gameObject.transform.localPosition = new Vector3(0.08f,-0.11f,0f);
		collection.Add("5+terminal",terminal);

		APaymentInstrument money = MonoBehaviour.Instantiate(Resources.Load<MoneyPayment1>("Prefabs/MoneyPaymant"));
		money.gameObject.transform.position = new Vector3(0.24f,-1.27f,0);
		money.gameObject.transform.localPosition = new Vector3(0.24f,-1.27f,0f);
		collection.Add("5+money",money);

		// Assigning Transform.parent keeps world position, so the coordinates set above are still
		// world coordinates after reparenting.
		foreach (var item in collection) {
			item.Value.transform.parent = parent.transform;
		}
	}

	/// <summary>
	/// Shows or hides the chosen instrument; hiding it also calls ShowSmallBanner with false.
	/// </summary>
	public void ChangeState(bool state) {
		payment.gameObject.SetActive(state);
		if(!state) {
			Debug.Log("show");
			ManagerGoogle.Instance.ShowSmallBanner(false);
		}
	}

	public void SetPayment() {
		// Integer Range excludes the upper bound, so rand is 0 (card terminal) or 1 (money), and
		// that choice is stored in TypeOfPaimentContainer.
		int rand = Random.Range(0,2);
		TypeOfPaimentContainer.SetTypeOfPaiment(rand);
		if(TypeOfGame == 0)
		{
			if(rand == 0) {
				payment = collection["2+terminal"];
				Object.Destroy(collection["2+money"].gameObject);
				Object.Destroy(collection["5+terminal"].gameObject);
				Object.Destroy(collection["5+money"].gameObject);
			} else {
				payment = collection["2+money"];
				Object.Destroy(collection["2+terminal"].gameObject);
				Object.Destroy(collection["5+terminal"].gameObject);
				Object.Destroy(collection["5+money"].gameObject);
				// Only the money instruments fire "SetMoneyPaymant".
				EventsManager.Instance.TriggerEvent("SetMoneyPaymant");
			}	
		} else {
			if(rand == 0) {
				payment = collection["5+terminal"];
				Object.Destroy(collection["2+terminal"].gameObject);
				Object.Destroy(collection["2+money"].gameObject);
				Object.Destroy(collection["5+money"].gameObject);
			} else {
				payment = collection["5+money"];
				Object.Destroy(collection["2+terminal"].gameObject);
				Object.Destroy(collection["2+money"].gameObject);
				Object.Destroy(collection["5+terminal"].gameObject);
				EventsManager.Instance.TriggerEvent("SetMoneyPaymant");
			}	
		}
		// With the keys gone, a second SetPayment throws KeyNotFoundException unless
		// InitPaymentInstrument runs again first.
		collection.Clear();
	}

}
