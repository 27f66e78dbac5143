/*
 * PIN terminal: Start shows a random PIN, and each button appends a digit. The third digit locks
 * input and checks the entry: a match turns it green and closes after 2 seconds. A mismatch shows
 * "error" in red, and Reset clears it after 2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardPayment : ACardPayment {

	private int pin;
	public Text pinOnTableText;

	protected override void Start() {
		base.Start();
		// Integer Range excludes 999, so the PIN is always three digits, 100 to 998.
		pin = Random.Range(100,999);
		pinOnTableText.text = string.Empty + pin;
		Reset();
	}

	public void TerminalButton(int number) {
		SoundManager.Instanse.SoundPlay("ButtonTerminal");
		if(!disabled) {
			cardText.text = string.Empty + cardText.text + string.Empty + number;
		}
		if(!disabled && cardText.text.Length == 3) {
			disabled = true;
			int textNum = int.Parse(cardText.text);
			if(textNum == pin) {
				cardTextBg.color = new Color32(0,255,23,255);
				StartCoroutine(ActivateFamily());
				Invoke("ClosePanel",2f);
			} else {
				cardTextBg.color = new Color32(255,0,0,255);
				cardText.text = "error";
				Invoke("Reset",2f);
			}
		}
	}

	void Reset() {
		cardText.text = string.Empty;
		cardTextBg.color = new Color32(255,255,255,255);
		disabled = false;
	}
}
