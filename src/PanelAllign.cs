/*
 * On Awake, places this object at the screen's right edge, at half height, 10 units from the main
 * camera.
 */
using UnityEngine;

public class PanelAllign : MonoBehaviour
{
	private void Awake()
	{
		base.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, (float)Screen.height * 0.5f, 10f));
	}
}
