/*
 * Runs a cash change-giving mini-game. Start picks a random ticket price, sets the change owed
 * from a payment of 20 and shows progress text. Subclasses move money in LogicOfMovement and
 * report each amount through ChangeOddMoney, which recolours the panel and, on an exact match,
 * schedules ClosePanel. SetSoundManager must be called before Update runs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AirportNew.DutyFreeMiniGamesWithPayment
{
	public abstract class AMoneyPayment : APaymentInstrument
	{
		protected Transform money;
		protected int howMuchWeGiven;
		public Image MoneyTextPanel;
		protected int shortСhange;
	
		protected bool isPaid = false;
		protected bool thisIsTooMuchSoundPlay = false;
		protected bool isPlayingSound = false;
		protected int howManyPassengerPaid;
		protected int ticketCosts;
	
		public Text moneyText;

		protected abstract void LogicOfMovement();
	
		protected void Awake()
		{
			isPlayingSound = false;
		}

		protected override void Start()
		{
			base.Start();
			SetHowPassengerPaid();
			
			howMuchWeGiven = 0;
			// Prices range from 6 to 16, so the change is 4 to 14. Country 2 costs 16, giving 20 -
			// 16 = 4 and the text 0 < 4.
			shortСhange = howManyPassengerPaid - ticketCosts;
			moneyText.text = "" + howMuchWeGiven + " < " + shortСhange;
			MoneyTextPanel.color = new Color32( 255, 255, 255, 255);
			isPaid = false;
		}

		protected virtual void Update()
		{
			if( isPlayingSound && !_soundManager.IsPlayingSound())
				isPlayingSound = !isPlayingSound;
		}

		/// <summary>
		/// count may be negative when money is taken back; exactly one of the three branches below
		/// matches the new total.
		/// </summary>
		protected void ChangeOddMoney( int count)
		{
			howMuchWeGiven += count;
			
			if( howMuchWeGiven < shortСhange)
			{
				moneyText.text = "" + howMuchWeGiven + " < " + shortСhange;
				MoneyTextPanel.color = new Color32( 255, 255, 255, 255);
			}
		
			if( howMuchWeGiven == shortСhange)
			{
				isPaid = true;
				moneyText.text = "" + howMuchWeGiven + " = " + shortСhange;
				MoneyTextPanel.color = new Color32( 0, 255, 23, 255);
				LogicOfChoseClosePanelVoice();
			}
		
			if( howMuchWeGiven > shortСhange)
			{
				moneyText.text = "" + howMuchWeGiven + " > " + shortСhange;
				MoneyTextPanel.color = new Color32( 255, 0, 0, 255);
				// The flag throttles the overpay reaction: it is set here and cleared by
				// TooMuchSound 0.1 seconds later, and only adding money triggers it.
				if( count > 0 && !thisIsTooMuchSoundPlay)
				{
					thisIsTooMuchSoundPlay = true;
					Invoke( "TooMuchSound", 0.1f);
				}
			}

		}
	
		protected void SetHowPassengerPaid()
		{
			// The integer form of Random.Range excludes the upper bound, so country is 1 to 10,
			// matching each case in SetTicketPrice.
			int country = Random.Range( 1, 11);
			
			howManyPassengerPaid = 20;
			SetTicketPrice( country);
		}
	
		protected void SetTicketPrice( int country)
		{
			switch( country)
			{
				case 1:
					ticketCosts = 9;
					break;
				case 2:
					ticketCosts = 16;
					break;
				case 3:
					ticketCosts = 7;
					break;
				case 4:
					ticketCosts = 11;
					break;
				case 5:
					ticketCosts = 6;
					break;
				case 6:
					ticketCosts = 12;
					break;
				case 7:
					ticketCosts = 10;
					break;
				case 8:
					ticketCosts = 11;
					break;
				case 9:
					ticketCosts = 15;
					break;
				case 10:
					ticketCosts = 14;
					break;
			}
		}
		
	
		protected void LogicOfChoseClosePanelVoice()
		{
			if( Random.value > 0.5f)
				Invoke( "ClosePanel", 0.3f);
			else
				Invoke( "ClosePanel", 0.3f);
		}
	
		protected void TooMuchSound()
		{
			thisIsTooMuchSoundPlay = false;
		}
	}
}
