/*
 * Shared fields for card payment panels; disabled blocks terminal input while a result is showing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AirportNew.DutyFreeMiniGamesWithPayment
{
	public class ACardPayment : APaymentInstrument
	{
		protected bool disabled = false;
		
		public Text cardText;
		public Image cardTextBg;
		public AudioClip button_sound;
	}
}
