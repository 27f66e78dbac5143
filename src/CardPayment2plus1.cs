/*
 * Card-terminal variant of the payment. The player drags an object tagged "card"; dropping it over
 * a "terminal" collider shows the change amount set through the "SetShortChange" event, loops the
 * OK animation and enables the OK button. Pressing OK marks the payment, Update then sets isPaid,
 * and one second later Good starts ActivateFamily and closes the panel two seconds after that.
 * Input is ignored while PauseButtonScript.Pause is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardPayment2plus1 : ACardPayment
{
	private Transform card;
	private bool isPaid;
	public float exitDelay;
	private bool canPressOk;
	private bool isOkPressed;
	/// <summary>
	/// Amount shown on the terminal; it stays 0 unless SetShortChange received a known country
	/// name.
	/// </summary>
	private int shortChange;

	public Animation ok_anim;

	public SpriteRenderer CardDublicat;


	private static Dictionary<string, int> akc;



	protected override void Awake()
	{

		base.Awake ();

		// manager comes from the base class; the listener is removed in OnDestroy.
		manager.StartListening ("SetShortChange", SetShortChange);



	}

	protected override void Start ()
	{		

		// Clears the shared pause flag before base.Start so that input and buttons work from the
		// first frame.
		PauseButtonScript.Pause = false;

		base.Start ();

		isPaid = false;
		cardText.text = string.Empty;



		// Shows the duplicate card at half opacity.
		Color mask = CardDublicat.color;
		mask.a = 0.5f;
		CardDublicat.color = mask;
	}

	protected override void OnEnable(){ 
		base.OnEnable ();

	}

	void Update()
	{
		if (PauseButtonScript.Pause) 
		{
			return;
		}
		if (!isPaid)
		{
			// Setting isPaid here stops this block from running again, so Good is scheduled only
			// once.
			if (isOkPressed)
			{
				isPaid = true;

				Invoke ("Good", 1f);
			}

			// Dragging is only handled until the terminal has accepted the card; after that,
			// canPressOk freezes the card.
			if (!canPressOk) 
			{
				if(Input.GetMouseButtonDown(0))
				{
					LogicOfSetCardTransform ();
				}

				if(Input.GetMouseButton(0))
				{
					if (card == null) {
						return;
					}

					LogicOfSetCardPosition ();

				}

				if (Input.GetMouseButtonUp(0))
				{					
					LogicWhenCardDroped ();
				}
			}

		}
	}

	private void Good()
	{
		if (Random.value > 0.5f) 
		{
			StartCoroutine (ActivateFamily ());
			Invoke ("ClosePanel", 2f);

		} 
		else {
			StartCoroutine (ActivateFamily ());
			Invoke ("ClosePanel", 2f);
		}
	}

	/// <summary>
	/// Country names not listed leave shortChange unchanged.
	/// </summary>
	private void SetShortChange(string country)
	{
		switch (country)
		{
		case "Mexico":
			shortChange = 28;
			break;		
		case "Hawaii":
			shortChange = 35;
			break;
		case "Holliwood":
			shortChange = 30;
			break;
		case "Miami":
			shortChange = 33;
			break;
		case "Cyprus":
			shortChange = 9;
			break;
		case "Egypt":
			shortChange = 12;
			break;
		case "SriLanka":
			shortChange = 10;
			break;
		case "Thailand":
			shortChange = 11;
			break;
		case "UnitedArabEmirates":
			shortChange = 13;
			break;
		}
	}

	public void TerminalButton()
	{				
		if (PauseButtonScript.Pause) {
			return;
		}
		SoundManager1.Instanse.SoundPlay ("ButtonTerminal");
	}

	public void OkButton()
	{
		if (PauseButtonScript.Pause) 
		{
			return;
		}
		SoundManager1.Instanse.SoundPlay ("ButtonTerminal");

		// The button sound plays even when OK is not yet allowed.
		if (!canPressOk) {
			return;
		}

		cardText.text = "OK";
		cardTextBg.color = new Color32 (0, 255, 23, 255);

		isOkPressed = true;

		ok_anim.wrapMode = WrapMode.Once;



	}

	/// <summary>
	/// Picks the first collider tagged "card" under the pointer, in the order Physics2D returns
	/// them.
	/// </summary>
	private void LogicOfSetCardTransform()
	{
		Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector2 fingerPos = new Vector2 (p.x, p.y);

		Collider2D[] colliders = Physics2D.OverlapPointAll (fingerPos);

		foreach (Collider2D col in colliders) {
			if (col.gameObject.tag == "card") {
				card = col.transform;
				break;
			}
		}
	}

	private void LogicOfSetCardPosition()
	{
		Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector2 fingerPos = new Vector2 (p.x, p.y);

		if (card != null) {
			card.transform.position = fingerPos;
		}

	}

	/// <summary>
	/// Checks the card's drop point for a "terminal" collider. The isOnTable flag stops a second
	/// acceptance, and the card goes back to moneyStartPos in both outcomes. Clearing card means
	/// the next press has to pick it up again.
	/// </summary>
	private void LogicWhenCardDroped()
	{		
		if (card == null) {
			return;
		}

		bool isShortChange = false;

		Collider2D[] colliders = Physics2D.OverlapPointAll (card.transform.position);
		foreach (Collider2D col in colliders) {
			if (col.GetComponent<Collider2D> ().gameObject.tag == "terminal") {				
				isShortChange = true;
			} 
		}

		// The dragged card must have a Money1 component.
		Money1 currentGameObject = card.GetComponent<Money1> ();
		if (isShortChange) {			
			if (!currentGameObject.isOnTable) {
				currentGameObject.isOnTable = true;
				cardText.text = string.Empty + shortChange + "$";
				SoundManager1.Instanse.SoundPlay ("ButtonTerminal");
				canPressOk = true;

				ok_anim.wrapMode = WrapMode.Loop;
				ok_anim.Play();
				card.transform.position = currentGameObject.moneyStartPos;
			} 
		} else {
			if (currentGameObject.isOnTable) {
				currentGameObject.isOnTable = false;
			} 
			card.transform.position = currentGameObject.moneyStartPos;
		}
		card = null;

	}

	void OnDestroy()
	{	
		manager.StopListening ("SetShortChange", SetShortChange);

	}
}
