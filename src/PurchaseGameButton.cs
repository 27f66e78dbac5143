/*
 * Button for buying the flight level. It stays active only while
 * ManagerGamePurchase.FLIGHT_ENABLED is 0, and starts the billing purchase when a click ray hits a
 * collider tagged lvl_block. On the OnGameEnabled event it plays its animation, hides itself and
 * enables the game's sphere collider.
 */
using UnityEngine;
using System.Collections;
using Assets.Game.FlightControl.Scripts._Telvivik;

public class PurchaseGameButton : MonoBehaviour
{
    public GameObject Game;
    private RaycastHit hit;

    void Start()
    {
        gameObject.SetActive(ManagerGamePurchase.FLIGHT_ENABLED == 0 ? true : false);
        if (ManagerGamePurchase.FLIGHT_ENABLED == 1)
        {
            Game.GetComponent<SphereCollider>().enabled = true;
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // The ray reaches 100 units, and any collider tagged lvl_block triggers the purchase,
            // not only this object's collider.
            if (Physics.Raycast(ray, out hit, 100, Physics.DefaultRaycastLayers))
            {
                if (hit.collider != null)
                {
                    switch (hit.collider.tag)
                    {
                        case "lvl_block":
                            print("OnButtonCLick");
                            OnButtonCLick();
                            break;
                    }
                }
            }
        }
    }

    void OnEnable()
    {
        // The handler is subscribed only while the object is enabled; deactivating the object in
        // Start or Effect removes it.
        ManagerGamePurchase.OnGameEnabled += DisableButton;
    }

    void OnDisable()
    {
        ManagerGamePurchase.OnGameEnabled -= DisableButton;
    }

    private void Action()
    {
        BillingManager.Instance.Purchase(BillingManager.Products.SKU_FLIGHT_LEVEL);
    }

    private void DisableButton()
    {
        StartCoroutine(Effect());
    }

    private IEnumerator Effect()
    {
        GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(2);
        // The next line still runs, because a coroutine only stops at its next yield.
        gameObject.SetActive(false);
        Game.GetComponent<SphereCollider>().enabled = true;
    }

    protected void OnButtonCLick()
    {
        Action();
    }
}
