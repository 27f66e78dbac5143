/*
 * Tap-only junior variant of the cash payment. At Start the change amount is split greedily into
 * 10s, 5s, 2s and 1s, and that many items and shadows of each value are activated. Tapping an item
 * counts it once and adds its value through ChangeOddMoney. It also plays a random coin or bill
 * sound, snaps the item onto the active object named after its value and hides that object.
 */
using UnityEngine;


public class MoneyPayment2plus1 : AMoneyPayment
{
	private const string coins = "CoinDrop-";
	private const string bills = "BillCount-";
	private const int countOfSounds = 3;
	private bool isForJuniorCategory;

	private int tenCount;
	private int fiveCount;
	private int twoCount;
	private int oneCount;

	private int balance;

	public GameObject[] ten;
	public GameObject[] five;
	public GameObject[] two;
	public GameObject[] one;

	public GameObject[] ten_shadow;
	public GameObject[] five_shadow;
	public GameObject[] two_shadow;
	public GameObject[] one_shadow;

    protected override void Awake()
    {
        base.Awake();

    }

    protected override void Start ()
	{

		base.Start ();

		PauseButtonScript.Pause = false;

		// Greedy split, e.g. 18: one 10 leaves 8, one 5 leaves 3, one 2 leaves 1, one 1. Each
		// array must hold at least that many elements, or SetActive indexes past its end.
		balance = shortСhange;
		isForJuniorCategory = true;

		if (balance >= 10) {
			LogicWhenBalanceMoreTen ();
		}

		if (balance >= 5) {
			LogicWhenBalanceMoreEqvFive ();

		}

		if (balance >= 2) {
			LogicWhenBalanceMoreEqvTwo ();

		}

		if (balance >= 1) {
			LogicWhenBalanceMoreEqvOne();
		}

	}


	protected override void Update ()
	{
		if (PauseButtonScript.Pause) 
		{
			return;
		}
		base.Update ();

		if (isPaid) {
			return;
		}

		// Picking and counting happen on the press itself; money is cleared afterwards so nothing
		// stays selected.
		if (Input.GetMouseButtonDown (0)) {
			LogicOfMovement ();
			money = null;
		}

		// Holding the button does nothing in junior mode, so items are never dragged.
		if (Input.GetMouseButton (0) && isForJuniorCategory) {
			return;
		}

	}

	private void LogicWhenBalanceMoreTen()
	{		
		tenCount = balance / 10;
		balance = balance - 10 * tenCount;

		if (tenCount > 0) 
		{
			for (int i = 0; i < tenCount; i++) {
				ten [i].SetActive (true);
				ten_shadow [i].SetActive (true);
			}
		}
	}

	private void LogicWhenBalanceMoreEqvFive()
	{
		fiveCount = balance / 5;
		balance = balance - 5 * fiveCount;
		if (fiveCount > 0) 
		{
			for (int i = 0; i < fiveCount; i++) {
				five [i].SetActive (true);
				five_shadow [i].SetActive (true);
			}
		}
	}

	private void LogicWhenBalanceMoreEqvTwo()
	{
		twoCount = balance / 2;
		balance = balance - 2 * twoCount;
		if (twoCount > 0) 
		{
			for (int i = 0; i < twoCount; i++) {
				two [i].SetActive (true);
				two_shadow [i].SetActive (true);
			}
		}
	}

	private void LogicWhenBalanceMoreEqvOne()
	{
		oneCount = balance / 1;
		balance = balance - 1 * oneCount;

		if (oneCount > 0) 
		{
			for (int i = 0; i < oneCount; i++) {
				one [i].SetActive (true);
				one_shadow [i].SetActive (true);
			}
		}
	}

	protected override void LogicOfMovement()
	{
		LogicOfFindMoneyTransform ();

		if (money == null) {
			return;
		}

		var currentGameObject = money.GetComponent<Money1> ();

		// Values other than 10, 5 and 2 are treated as 1 when the snap target is chosen.
		var moneyСhange = currentGameObject.moneyValue;

		if (!currentGameObject.isOnTable) {
			currentGameObject.isOnTable = true;

			LogicOfPlaySounds (currentGameObject, moneyСhange);

			ChangeOddMoney (moneyСhange);

			if (moneyСhange == 10) {
				LogicIfValueEqvDigit ("10");
			} else if (moneyСhange == 5) {
				LogicIfValueEqvDigit ("5");
			} else if (moneyСhange == 2) {
				LogicIfValueEqvDigit ("2");
			} else {
				LogicIfValueEqvDigit ("1");
			}
		} 

		money = null;

	}

	private void LogicOfFindMoneyTransform()
	{
		Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector2 fingerPos = new Vector2 (p.x, p.y);

		Collider2D[] colliders = Physics2D.OverlapPointAll (fingerPos);

		foreach (Collider2D col in colliders) {
			if (col.gameObject.tag == "money") {
				money = col.transform;
				break;
			}
		}
	}



	private void LogicOfPlaySounds(Money1 curMoney, int value)
	{		
		if (value < 5) {
			// Range (1, 4) gives 1 to 3, so the clip name becomes the prefix followed by 1, 2 or
			// 3.
			var num = Random.Range (1, countOfSounds + 1);

			SoundManager1.Instanse.SoundPlay(coins + num);
		}
		else {
			var num = Random.Range (1, countOfSounds + 1);

			SoundManager1.Instanse.SoundPlay(bills + num);
		}
	}

	/// <summary>
	/// GameObject.Find only returns active objects, and the target is hidden after use, so the next
	/// item of the same value snaps to another target with that name. If no active target is left,
	/// obj is null and the call throws.
	/// </summary>
	private void LogicIfValueEqvDigit(string digit)
	{
		GameObject obj = GameObject.Find (digit);
		money.position = obj.transform.position;
		money.rotation = obj.transform.rotation;
		obj.SetActive(false);	
	}

}
