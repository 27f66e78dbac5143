/*
 * Money payment of the pay scenes (5+): the player drags coins and bills (tag "money") onto the
 * table (tag "money_table") until their sum is the change; one taken off the table counts back.
 */
using UnityEngine;

namespace AirportNew.DutyFreeMiniGamesWithPayment
{
	public class MoneyPayment : AMoneyPayment
	{
		protected override void Update()
		{
			base.Update();
			
			// Once the change is paid, clicks and drags are ignored.
			if( isPaid)
				return;
			
			if( Input.GetMouseButtonDown( 0))
				LogicOfMovement();
			
			if( Input.GetMouseButton( 0) && money != null)
			{
				Vector3 p = Camera.main.ScreenToWorldPoint( Input.mousePosition);
				// The held money follows the cursor; only X and Y are taken from the cursor and Z
				// is set to 0.
				money.position = new Vector2( p.x, p.y);
			}
			
			if( Input.GetMouseButtonUp( 0))
				LogicOfStopMoving();
		}

		protected override void LogicOfMovement()
		{
			Vector3 p = Camera.main.ScreenToWorldPoint( Input.mousePosition);
			foreach( Collider2D col in Physics2D.OverlapPointAll( new Vector2( p.x, p.y)))
			{
				if( col.gameObject.tag == "money")
				{
					money = col.transform;
					// A value below 5 plays the coin sound, any other value the bill sound.
					_soundManager.PlaySound( money.GetComponent< Money1>().moneyValue < 5 ? "CoinDrop-1" : "BillCount-1");
					break;
				}
			}
		}

		private void LogicOfStopMoving()
		{
			if( money == null)
				return;
			
			Money1 currentMoney = money.GetComponent< Money1>();
			bool isOnTable = false;
			foreach( Collider2D col in Physics2D.OverlapPointAll( money.position))
				if( col.gameObject.tag == "money_table")
					isOnTable = true;

			// The change is counted only when the money first lands on the table, so dropping it
			// on the table again adds nothing. Example: a 10 dropped on the table adds 10; dragged
			// off again, it subtracts 10 and goes back to its start position.
			if( isOnTable && !currentMoney.isOnTable)
			{
				currentMoney.isOnTable = true;
				ChangeOddMoney( currentMoney.moneyValue);
			}
			else if( !isOnTable)
			{
				if( currentMoney.isOnTable)
				{
					currentMoney.isOnTable = false;
					ChangeOddMoney( -currentMoney.moneyValue);
				}
				money.position = currentMoney.moneyStartPos;
			}

			// Random.Range with ints leaves out the maximum, so this picks variant 2 or 3.
			_soundManager.PlaySound(( currentMoney.moneyValue < 5 ? "CoinDrop-" : "BillCount-") + Random.Range( 2, 4));
			money = null;
		}
	}
}
