/*
 * Moves a passport sprite between a table and a hand. The passport starts hidden until
 * ActivatePassport runs. GetPasspotrtAnotherPlace parents it to the table at a fixed offset behind
 * other sprites, and GetPasspotrtBack parents it to the hand with a fixed offset and scale.
 */
using UnityEngine;

public class PassportPlacer : MonoBehaviour
{
	[SerializeField]
	private GameObject passport;

	[SerializeField]
	private Transform table;

	[SerializeField]
	private Transform hand;

	private SpriteRenderer sprite;

	private string nameOfPasp;

	private void Awake()
	{
		sprite = passport.GetComponent<SpriteRenderer>();
		nameOfPasp = base.gameObject.name;
		passport.SetActive(false);
	}

	public void GetPasspotrtAnotherPlace()
	{
		passport.transform.parent = table;
		passport.transform.localPosition = new Vector3(1f, 1.7f, 0f);
		sprite.sortingOrder = -5;
	}

	public void GetPasspotrtBack()
	{
		passport.transform.SetParent(hand);
		passport.transform.localPosition = new Vector3(0.4f, -1.2f, 0f);
		passport.transform.localScale = new Vector3(0.1201583f, 0.1201583f, 0.1201583f);
		// Order 40 applies only when this component's object is named HippoPapa.
		sprite.sortingOrder = ((nameOfPasp == "HippoPapa") ? 40 : 0);
	}

	private void ActivatePassport()
	{
		passport.SetActive(value: true);
	}

	private void OnDestroy()
	{
		passport = null;
		table = null;
		hand = null;
	}
}
