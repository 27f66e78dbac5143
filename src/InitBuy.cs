/*
 * Registers its own GameObject with ManagerGoogle as purchase_btn on Awake.
 */
using UnityEngine;

public class InitBuy : MonoBehaviour {

	void Awake () {
        ManagerGoogle.Instance.purchase_btn = this.gameObject;
    }

}
