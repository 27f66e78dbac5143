/*
 * Controls the large country map. Awake stores the first instance, subscribes to "BigMapActivate"
 * and "SetMoneyPaymant", and then hides the object. The listeners are added before the object is
 * hidden, so Activate can still show it later. OnClick records the country the first time it is
 * clicked, plays the hide animation, sends the voice event, and fires either "SetPrice" or
 * "SetShortChange" depending on the payment flag.
 */
using Assets.Game._Airport_New.Scripts._Telvivik;
using UnityEngine;

public class MapController1 : MonoBehaviour
{
    Animator anim;
    public string CurrentCountry { get; private set; }
    bool isClicked;
    /// <summary>
    /// Set to false in Awake and only ever turned on by the "SetMoneyPaymant" event. It decides
    /// which price event OnClick sends.
    /// </summary>
    bool isMoneyPayment;
    public static MapController1 Instanse { get; private set; }

    void Awake()
	{
        if (Instanse == null)
        {
            Instanse = this;
        }
        isMoneyPayment = false;
        var eventsMenager = EventsManager1.Instance;
        eventsMenager.StartListening("BigMapActivate", Activate);
        eventsMenager.StartListening("SetMoneyPaymant", SetIsMoneyPaymant);
        DeActivate();
        // GetComponent still finds the Animator after the object has been deactivated.
        anim = gameObject.GetComponent<Animator>();
        isClicked = false;
	}

    void Activate()
    {
        SoundManager1.Instanse.Play("TodayWellFly");
        gameObject.SetActive(true);
        AudioController.PlaySound("Ramka i karta", AudioController.StreamGroup.FX);
    }

    void DeActivate()
    {
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        var eventsMenager = EventsManager1.Instance;
        eventsMenager.StopListening("BigMapActivate", Activate);
        eventsMenager.StopListening("SetMoneyPaymant", SetIsMoneyPaymant);
        // The static reference is only cleared if it points to this object, so a different live
        // instance stays registered.
        if (Instanse == this)
        {
            Instanse = null;
        }
    }

    public void OnClick(string name)
    {
        // Only the first click counts; later clicks do nothing because isClicked is never reset.
        if (!isClicked)
        {
            ChosenCountryAndGameModeContainer1.SetCountry(name);
            var emsProxy = EventsManager1.Instance;
            GameObject map = GameObject.Find("map");
            // Removes the small map's click handler so it cannot be used while the big map hides.
            Destroy(map.GetComponent<OnLittleMapClick>());
            anim.SetTrigger("HideMap");
            AudioController.PlaySound("Ramka i karta", AudioController.StreamGroup.FX);
            emsProxy.TriggerEvent("SendVoiceName", name);
            isClicked = true;
            CurrentCountry = name;

            if (isMoneyPayment)
            {
                emsProxy.TriggerEvent("SetPrice", name);
            }
            else
            {
                emsProxy.TriggerEvent("SetShortChange", name);
            }
        }
    }

    void SetIsMoneyPaymant()
    {
        isMoneyPayment = true;
    }
}
