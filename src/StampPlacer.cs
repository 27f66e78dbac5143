/*
 * Moves a stamp prop between a hand and its resting place. GiveStampInHand parents the stamp to
 * the hand, and the Girafe methods set fixed local poses relative to that hand, so they need
 * GiveStampInHand first. GirafeEnd puts the stamp back under parent at the world position recorded
 * in Awake.
 */
using UnityEngine;

public class StampPlacer : MonoBehaviour 
{
	[SerializeField] private GameObject stamp;
	[SerializeField] private Transform hand;
	[SerializeField] private Transform parent;
	[SerializeField] private SpriteRenderer sprite;
	
	private Vector3 startPosition;
	private Quaternion rotation;
	
	private void Awake()
	{
		startPosition = stamp.transform.position;
		// The rotation restored in GirafeEnd is this object's own local rotation, not the stamp's.
		rotation = this.gameObject.transform.localRotation;
	}
	
	public void GiveStampInHand()
	{
		stamp.transform.SetParent(hand);
		stamp.transform.localPosition = new Vector3(0.2f, -1.5f, 0);
		// Order -1 draws the stamp behind order-0 sprites on its layer until GirafeEnd sets it
		// back to 0.
		sprite.sortingOrder = -1;
		stamp.transform.localRotation = Quaternion.Euler(0, 0, 32);
	}
	
	public void GirafeZig()
	{
		stamp.transform.localPosition = new Vector3(-0.04f, -1.75f, 0);
		stamp.transform.localRotation = Quaternion.Euler(0, 0, 350);
	}
	
	public void GirafeHandNearHead()
	{
		stamp.transform.localPosition = new Vector3(-0.4f, -1.4f, 0);
		stamp.transform.localRotation = Quaternion.Euler(0, 0, 295);
	}
	
	public void GirafeBeforeStandBack()
	{
		stamp.transform.localPosition = new Vector3(-0.23f, -1.67f, 0);
		stamp.transform.localRotation = Quaternion.Euler(0, 0, 320);
	}
	
	public void GirafeEnd()
	{
		stamp.transform.SetParent(parent);
		stamp.transform.position = startPosition;
		stamp.transform.localRotation = rotation;
		stamp.transform.localScale = Vector3.one;
		sprite.sortingOrder = 0;
	}
}
