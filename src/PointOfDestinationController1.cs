/*
 * Shows the chosen country's large image and plays a voice line. After a delay equal to the value
 * Play returns, it raises StartFireWorks through EventsManager1. The listener registered here then
 * shows the fireworks and plays their sound.
 */
using FenveFen;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class PointOfDestinationController1 : MonoBehaviour
{            
    #region Private Properties
            
    private SpriteRenderer countryImage;
    private GameObject fireworks;
    private EventsManager1 manager;

    #endregion
    #region Protected Methods

    private void Awake()
    {
        manager = EventsManager1.Instance;
        manager.StartListening("StartFireWorks", new UnityAction(StartFirework));
        countryImage = GameObject.FindGameObjectWithTag("countryImage").GetComponent<SpriteRenderer>();
        // The sprite is loaded from Resources at "Images/PointOfDestination/Big" followed by the
        // chosen country's string form.
        countryImage.sprite = Resources.Load<Sprite>("Images/PointOfDestination/Big" + ChosenCountryAndGameModeContainer1.ChosenCountry);
       fireworks = GameObject.FindGameObjectWithTag("lastEffects");
      fireworks.SetActive(false);
    }

    private void Start()
    {
        // The float returned by Play is the delay in seconds before the fireworks event.
        Invoke("RaiseFireWorks", SoundManager1.Instanse.Play("VacationAwaits"));
    }

    private void RaiseFireWorks() => manager.TriggerEvent("StartFireWorks");

    private void StartFirework()
    {
        fireworks.SetActive(true);
        Invoke("PlayAgain", SoundManager1.Instanse.SoundPlay("Fireworks")+ 0.2f);
    }

    private void OnDestroy()
    {
        // Unsubscribing on destroy keeps the shared event manager from calling into this destroyed
        // object.
        manager.StopListening("StartFireWorks", new UnityAction(StartFirework));
    }

    #endregion

    #region Private Methods

    private void PlayAgain()
    {
    }

    #endregion
}
