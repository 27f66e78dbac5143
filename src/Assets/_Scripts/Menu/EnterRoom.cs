/*
 * Fades a sprite object to full transparency, reparents it under Parent at local zero, and scales
 * it so its sprite covers the parent's.
 */
using UnityEngine;

namespace Assets._Scripts.Menu {
	public class EnterRoom : MonoBehaviour {

		public Transform Parent;

		void Start() {
			MenuController1.RecursiveColorSet(transform,new Color(1,1,1,0));
			transform.SetParent(Parent);
			transform.localPosition = Vector3.zero;
			transform.localScale = Vector3.one;
			ToParentSize();
		}

		/// <summary>
		/// sprite.bounds ignore transform scale, so after the unit reset the scale is a plain
		/// ratio: a parent sprite 4 units wide over one 2 wide gives x scale 2.
		/// </summary>
		private void ToParentSize() {
			Sprite spriteParent = Parent.GetComponent<SpriteRenderer>().sprite;
			Sprite currentSprite = GetComponent<SpriteRenderer>().sprite;
			transform.localScale = new Vector3(transform.localScale.x * spriteParent.bounds.size.x/currentSprite.bounds.size.x,
			transform.localScale.y * spriteParent.bounds.size.y/currentSprite.bounds.size.y);
		}
	}

}
