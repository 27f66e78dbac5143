/*
 * Drop target with a number and player type; Shake restarts "BagAnimation" from frame zero.
 */
using UnityEngine;

public class DragGame_Parent : MonoBehaviour
{

    public int number;

    public PlayerType type;

    private float shakeDuration;

    public void Shake()
    {
        GetComponent<Animator>().Play("BagAnimation", 0, 0f);
    }

}
