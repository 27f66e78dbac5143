/*
 * Asks for the three-digit PIN shown on screen, entered one digit per button press. A match closes
 * the panel after 2 seconds; a mismatch shows an error and clears after 2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AirportNew.DutyFreeMiniGamesWithPayment
{
	public class CardPayment : ACardPayment
	{
		int pin;

		public Text pinOnTableText;
	
		protected override void Start()
		{
			// The upper bound is excluded, so pin is 100 to 998 and always has three digits,
			// matching the length check in TerminalButton.
			pin = Random.Range( 100, 999);
			pinOnTableText.text = "" + pin;
			Reset();
		}

		public void TerminalButton( int number)
		{
			_soundManager.PlaySound( "terminal_button");
			if( !disabled)
				cardText.text = "" + cardText.text + "" + number;
			if( !disabled && cardText.text.Length == 3)
			{
				disabled = true;
				int mumber = int.Parse( cardText.text);
				if ( mumber == pin)
				{
					cardTextBg.color = new Color32( 0, 255, 23, 255);
					Invoke( "ClosePanel", 2f);
				}
				else
				{
					cardTextBg.color = new Color32( 255, 0, 0, 255);
					cardText.text = "error";
					Invoke( "Reset", 2f);
				}
			}
		}
	
		void Reset()
		{
			cardText.text = "";
			cardTextBg.color = new Color32( 255, 255, 255, 255);
			disabled = false;
		}
	}
}
