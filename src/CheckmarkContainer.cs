/*
 * Disables every checkmark image except the one at index, which is left as it is; an index out of
 * range disables them all.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckmarkContainer : MonoBehaviour {
	[SerializeField]
	private Image[] images;

	public void HideCheckmarks(int index) {
		for (int i = 0; i < images.Length; i++)
		{
			if(i != index){
				images[i].enabled = false;
			}
		}
	}
}
