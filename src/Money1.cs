/*
 * Holds the state that the payment scripts share for one coin, bill or card: its value, home
 * position and on-table flag. A "card" gets its collider enabled, and a "dublicat" plays a hint
 * animation and then hides itself.
 */
using DG.Tweening;
using UnityEngine;

public class Money1 : MonoBehaviour
{
	public int moneyValue;
	public Vector2 moneyStartPos;
	public bool isOnTable;
	public int order;


	private BoxCollider2D _collider;

	private void Awake()
	{ 
		if (gameObject.tag == "card") 
		{
			_collider = GetComponent<BoxCollider2D> ();
			_collider.enabled = true;
		} 

	}

	private void Start()
	{		
		// World position recorded at Start; the payment scripts return dropped items here.
		moneyStartPos = transform.position;
		isOnTable = false;

		if(gameObject.tag == "dublicat")
		{
			PlayTip ();
		}
	}

	private void PlayTip()
	{
		var startPosition = transform.position;
		// Chained tweens: punch the scale for 0.8 s, move to the parent for 1.5 s, move back for
		// 1.5 s, then deactivate, about 3.8 s in total.
		transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0), 0.8f, 2, 1).OnComplete(() => {
			transform.DOMove(transform.parent.position, 1.5f).OnComplete(() =>{
				transform.DOMove(startPosition, 1.5f).OnComplete(() =>{
					gameObject.SetActive(false);
				});

			});
		});	
	}
}
