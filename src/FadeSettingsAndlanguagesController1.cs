/*
 * On its event, fades the settings, languages, round and exit images to transparent over one
 * second, along with any language options that are active. When the settings fade finishes, the
 * whole object is destroyed, and OnDestroy removes the listener.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FadeSettingsAndlanguagesController1 : MonoBehaviour
{
    [SerializeField]
    Image languages;
    [SerializeField]
    Image settings;
    [SerializeField]
    Image round;
    [SerializeField]
    Image exit;
    [SerializeField]
    Image[] languagesImages;

    void Awake()
    {
        EventsManager1.Instance.StartListening("FadeSettingsAndlanguagesController->FadeElements", FadeElements);
    }

    void FadeElements()
    {
        foreach (Image img in languagesImages)
        {
            // Inactive language images are left alone and are not faded.
            if (img.gameObject.activeSelf)
            {
                img.DOFade(0f, 1f);
            }
        }
        languages.DOFade(0f, 1f);
        round.DOFade(0f, 1f);
        exit.DOFade(0f, 1f);
        // Only the settings tween destroys the object; all the tweens run for the same length of
        // time.
        settings.DOFade(0f, 1f).OnComplete(Destroyer);
    }

    void Destroyer()
    {
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        EventsManager1.Instance.StopListening("FadeSettingsAndlanguagesController->FadeElements", FadeElements);
    }
}
