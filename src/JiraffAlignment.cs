/*
 * Reduces the screen size at startup to a small width:height pair and compares it with 5:8 and
 * 3:4.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiraffAlignment : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Vector2 screenRatio = GetAspectRatio (Screen.width, Screen.height);

		if (screenRatio == new Vector2 (5f, 8f))
		{

		} else if (screenRatio == new Vector2 (3f, 4f)) {
			
		}

	}

	Vector2 GetAspectRatio(int x, int y)
	{
		float v = (float)x/(float)y;
		int i = 0;
		// Finds the smallest multiplier i that makes v*i whole to two decimals; for 800x1280,
		// v=0.625 and i=8, so the result is (5, 8).
		do {
			i ++;
		} while (System.Math.Round((v*i), 2) != Mathf.RoundToInt (v*i));

		return new Vector2 ((float)System.Math.Round((v*i), 2), i);
	}

}
