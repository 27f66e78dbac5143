/*
 * Runs the card mini-game: the player drags a card-tagged object onto a terminal-tagged collider,
 * the terminal shows a random amount, and pressing OK closes the panel one second later. Update
 * checks pause, then payment done, then OK pressed, then whether dragging is still allowed, before
 * handling mouse down, drag and release.
 */
using UnityEngine;

namespace AirportNew.DutyFreeMiniGamesWithPayment
{
	public class CardPayment2plus : ACardPayment
	{
		Transform card;
		bool isPaid = false;
		public float exitDelay;
		bool canPressOk = false;
		bool isOkPressed;
		int shortChange;

		public Animation ok_anim;

		protected override void Start()
		{
			PauseButtonScript.Pause = false;
			isPaid = false;
			SetShortChange();
			cardText.text = "";
		}

		void Update()
		{
			if( !PauseButtonScript.Pause)
			{
				// Once isPaid is set, this early return stops further Invoke calls, so Good is
				// scheduled only once.
				if (isPaid)
					return;
			
				if( isOkPressed )
				{
					isPaid = true;
					Invoke( "Good", 1);
				}

				// After a card has been accepted, dragging is no longer handled.
				if( canPressOk)
					return;
			
				if( Input.GetMouseButtonDown( 0))
					LogicOfSetCardTransform();

				if( Input.GetMouseButton( 0))
				{
					if( card == null)
						return;

					LogicOfSetCardPosition();
				}

				if( Input.GetMouseButtonUp( 0))
					LogicWhenCardDroped();
			}
		}
	
		void Good()
		{
			ClosePanel();
		}

		void SetShortChange( )
		{
			// The upper bound is excluded, so the value is 5 to 9; for example, 6 shows 12$ on the
			// terminal.
			int newPassenger = Random.Range( 5, 10);
			switch( newPassenger)
			{
				case 5:
					shortChange = 9;
					break;
				case 6:
					shortChange = 12;
					break;
				case 7:
					shortChange = 10;
					break;
				case 8:
					shortChange = 11;
					break;
				case 9:
					shortChange = 13;
					break;
			}
		}

		public void TerminalButton()
		{
			_soundManager.PlaySound( "terminal_button");
		}

		public void OkButton()
		{
			TerminalButton();
			// OK does nothing until a card has been dropped on the terminal; WrapMode.Once lets
			// the looping prompt animation finish.
			if (!canPressOk)
				return;
			cardText.text = "OK";
			cardTextBg.color = new Color32(0, 255, 23, 255);
			isOkPressed = true;
			ok_anim.wrapMode = WrapMode.Once;
		}
	
		void LogicOfSetCardTransform()
		{
			Vector3 wp = Camera.main.ScreenToWorldPoint( Input.mousePosition);
			Vector2 touchPos = new Vector2( wp.x, wp.y);
			// Takes the first card-tagged collider under the pointer; if there is none, card stays
			// null and drag and drop are ignored.
			Collider2D[] cols = Physics2D.OverlapPointAll( touchPos);
			foreach( Collider2D col in cols)
			{
				if( col.gameObject.tag == "card")
				{
					card = col.transform;
					break;
				}
			}
		}

		void LogicOfSetCardPosition()
		{
			Vector3 wp = Camera.main.ScreenToWorldPoint( Input.mousePosition);
			Vector2 touchPos = new Vector2( wp.x, wp.y);
			if( card != null)
				card.transform.position = touchPos;
		}

		void LogicWhenCardDroped()
		{
			if( card == null)
				return;

			bool cardInTerminal = false;
			Collider2D[] hitColliders = Physics2D.OverlapPointAll( card.transform.position);
			foreach( Collider2D c in hitColliders)
				if( c.GetComponent<Collider2D>().gameObject.tag == "terminal")
					cardInTerminal = true;

			// The dragged object needs a Money1 component; its isOnTable flag stops a second drop
			// from being accepted, and the card is moved back to moneyStartPos either way.
			Money1 money = card.GetComponent< Money1>();
			if( cardInTerminal)
			{
				if( !money.isOnTable)
				{
					money.isOnTable = true;
					cardText.text = "" + shortChange + "$";
					TerminalButton();
					canPressOk = true;
					ok_anim.wrapMode = WrapMode.Loop;
					ok_anim.Play();
					card.transform.position = money.moneyStartPos;
				}
			}

			else
			{
				if( money.isOnTable)
				{
					money.isOnTable = false;
				}
				card.transform.position = money.moneyStartPos;
			}

			card = null;
		}
	}
}
