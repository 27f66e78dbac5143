/*
 * Gives a random starting angle between the two Degrees components.
 */
using UnityEngine;

public class CreationPoint : MonoBehaviour {

	public Vector2 Degrees;

	public float GetStartDegree(){
		return Random.Range(Degrees.x,Degrees.y);
	}

}
