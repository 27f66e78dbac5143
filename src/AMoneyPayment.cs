/*
 * Change-counting payment: the player hands back coins until their sum equals the change due,
 * which is what the passenger paid minus the ticket cost. "SetPrice" sets both amounts from the
 * destination, and Start computes the change. ChangeOddMoney updates the running total, its text
 * and the panel colour. On an exact match it shows the family and closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public abstract class AMoneyPayment : APaymentInstrument {
	protected Transform money;
	protected int howMuchWeGiven;
	public Image MoneyTextPanel;
	protected int shortСhange;
	protected bool isPaid;
	protected bool thisIsTooMuchSoundPlay;
	protected bool isPlayingSound;
	protected int howManyPassengerPaid;
	protected int ticketCosts;
	public Text moneyText;
	private static Dictionary<string,int> akb;

	protected abstract void LogicOfMovement();

	protected override void Awake() {
		base.Awake();
		manager.StartListening("SetPrice",SetHowPassengerPaid);
		isPlayingSound = false;

	}
	protected override void Start() {
		base.Start();
		howMuchWeGiven = 0;
		// The change is fixed here, so "SetPrice" must fire before first activation; hiding the
		// object in Awake delays Start until then. For Mexico the change is 50 − 28 = 22.
		shortСhange = howManyPassengerPaid - ticketCosts;
		moneyText.text = string.Empty + howMuchWeGiven + " < " + shortСhange;
		MoneyTextPanel.color = new Color32(255,255,255,255);
		isPaid = false;
	}

	protected override void OnEnable() {
		base.OnEnable();
		// Flipped on every enable; Update clears it once SoundManager reports that nothing is
		// playing.
		isPlayingSound = !isPlayingSound;
	}

	protected virtual void Update() {
		if(isPlayingSound && !SoundManager.Instanse.IsPlaying()) {
			isPlayingSound = !isPlayingSound;
		}
	}

	/// <summary>
	/// A negative count takes a coin back, and only additions reach the too-much branch. That
	/// branch is throttled by thisIsTooMuchSoundPlay, which TooMuchSound clears after 0.1 seconds.
	/// With 22 due, 20 and then +5 shows "25 &gt; 22" on red.
	/// </summary>
	protected void ChangeOddMoney(int count) {
		howMuchWeGiven += count;
		if(howMuchWeGiven < shortСhange) {
			moneyText.text = string.Empty + howMuchWeGiven + " < " + shortСhange;
			MoneyTextPanel.color = new Color32(255,255,255,255);
		}
		if( howMuchWeGiven == shortСhange ) {
			isPaid = true;
			moneyText.text = string.Empty + howMuchWeGiven + " = " + shortСhange;
			MoneyTextPanel.color = new Color32(0,255,23,255);
			LogicOfChoseClosePanelVoice();
		}
		if(howMuchWeGiven > shortСhange) {
			moneyText.text = string.Empty + howMuchWeGiven + " > " + shortСhange;
			MoneyTextPanel.color = new Color32(255,0,0,255);
			if(count > 0 && !thisIsTooMuchSoundPlay) {
				SoundManager manager = SoundManager.Instanse;
				thisIsTooMuchSoundPlay = true;
				Invoke("TooMuchSound",0.1f);
			}
		}
	}

	/// <summary>
	/// The four listed destinations pay 50 and all others pay 20; an unlisted country leaves
	/// ticketCosts unchanged, 0 initially.
	/// </summary>
	protected void SetHowPassengerPaid(string country) {
		if(country == "Mexico" || country == "Hawaii" ||
			country == "Holliwood" || country == "Miami") {
			howManyPassengerPaid = 50;
			SetTicketPrice(country);
			return;
		} 
			SetTicketPrice(country);
			howManyPassengerPaid = 20;
	}

	protected void SetTicketPrice(string country) {
		switch(country)
		{
			case "Mexico":
				ticketCosts = 28;
			break;
			case "Hawaii":
				ticketCosts = 35;
			break;
			case "Holliwood":
				ticketCosts = 30;
			break;
			case "Miami":
				ticketCosts = 33;
			break;
			case "Cyprus":
				ticketCosts = 9;
			break;
			case "Egypt":
				ticketCosts = 12;
			break;
			case "SriLanka":
				ticketCosts = 10;
			break;
			case "Thailand":
				ticketCosts = 11;
			break;
			case "UnitedArabEmirates":
				ticketCosts = 13;
			break;

		}
	}

	protected void LogicOfChoseClosePanelVoice() {
		if(Random.value > .5f) {
			StartCoroutine(ActivateFamily());
			Invoke("ClosePanel",2f);
		} else {
			StartCoroutine(ActivateFamily());
			Invoke("ClosePanel",2f);
		}
	}

	protected void TooMuchSound() {
		thisIsTooMuchSoundPlay = false;
	}

	protected void OnDestroy() {
		manager.StopListening("SetPrice",SetHowPassengerPaid);
	}
}
