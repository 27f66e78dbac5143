/*
 * Base for card terminals: PIN text and background, a button clip, and a disabled flag that blocks
 * digit input.
 */
using UnityEngine;
using UnityEngine.UI;

public class ACardPayment : APaymentInstrument {

	protected bool disabled;
	public Text cardText;
	public Image cardTextBg;
	public AudioClip button_sound;

	protected override void OnEnable() {
		base.OnEnable();	
	}
}
