/*
 * Money payment of the pay scenes (2+): the coins and bills that make up the change are laid out
 * with their shadows; each one tapped goes to its place (the object named by its value: "10",
 * "5", "2", "1") and counts towards the change.
 */
using UnityEngine;

namespace AirportNew.DutyFreeMiniGamesWithPayment
{
	public class MoneyPayment2plus : AMoneyPayment
	{
		/// <summary>
		/// Number of sound variants for each money kind; variants run from 1 to countOfSounds.
		/// </summary>
		private const int countOfSounds = 3;

		public GameObject[] ten;
		public GameObject[] five;
		public GameObject[] two;
		public GameObject[] one;

		public GameObject[] ten_shadow;
		public GameObject[] five_shadow;
		public GameObject[] two_shadow;
		public GameObject[] one_shadow;

		protected override void Start()
		{
			base.Start();
			PauseButtonScript.Pause = false;

			// The change is split greedily into 10, 5, 2 and 1, largest first. Example: 18 gives
			// one ten (8 left), one five (3 left), one two (1 left) and one one.
			int balance = shortСhange;
			balance = ShowMoney( balance, 10, ten, ten_shadow);
			balance = ShowMoney( balance, 5, five, five_shadow);
			balance = ShowMoney( balance, 2, two, two_shadow);
			ShowMoney( balance, 1, one, one_shadow);
		}

		protected override void Update()
		{
			// While the game is paused, this returns before the base update runs.
			if( PauseButtonScript.Pause)
				return;
			base.Update();
			
			if( isPaid)
				return;

			if( Input.GetMouseButtonDown( 0))
				LogicOfMovement();
		}

		private int ShowMoney( int balance, int value, GameObject[] money, GameObject[] shadows)
		{
			// The money and shadow arrays need at least count entries each, or the loop goes out
			// of range.
			int count = balance / value;
			for( int i = 0; i < count; i++)
			{
				money[i].SetActive( true);
				shadows[i].SetActive( true);
			}
			return balance - value * count;
		}

		protected override void LogicOfMovement()
		{
			Vector3 p = Camera.main.ScreenToWorldPoint( Input.mousePosition);
			foreach( Collider2D col in Physics2D.OverlapPointAll( new Vector2( p.x, p.y)))
			{
				if( col.gameObject.tag == "money")
				{
					money = col.transform;
					break;
				}
			}

			if( money == null)
				return;

			Money1 currentMoney = money.GetComponent< Money1>();
			// A piece that has already been placed is ignored when it is tapped again.
			if( !currentMoney.isOnTable)
			{
				currentMoney.isOnTable = true;
				_soundManager.PlaySound(( currentMoney.moneyValue < 5 ? "CoinDrop-" : "BillCount-") + Random.Range( 1, countOfSounds + 1));
				ChangeOddMoney( currentMoney.moneyValue);

				// GameObject.Find only sees active objects, so a place is hidden once it is
				// filled; the next piece of the same value then goes to another place with that
				// name.
				GameObject place = GameObject.Find( "" + currentMoney.moneyValue);
				money.position = place.transform.position;
				money.rotation = place.transform.rotation;
				place.SetActive( false);
			}
			money = null;
		}
	}
}
