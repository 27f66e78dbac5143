/*
 * Hides the assigned bag object when Deactivate is called.
 */
using UnityEngine;

public class BagDeactivate : MonoBehaviour {
    public GameObject bag;
    public void Deactivate(){
        bag.SetActive(false);
    }
}
