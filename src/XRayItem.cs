/*
 * Holds an x-ray object's Items value and replays its shake animation.
 */
using UnityEngine;

public class XRayItem : MonoBehaviour
{

    public Items item;

    public void Shake()
    {
        GetComponent<Animator>().Play("ItemAnimation", 0, 0);
    }
}
