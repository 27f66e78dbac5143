/*
 * Toggles the two play-type buttons on each "FadeTypeOfPlayImages" event. The first call fades
 * both to transparent over 0.2 seconds and hides them once the fade ends. The next call shows them
 * first and then fades them back in. isFade and isActive flip together, so the two states stay in
 * step.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FadeOutTypeOfPlayController1 : MonoBehaviour
{
    [SerializeField]
    Image twoPlusImage;
    [SerializeField]
    Image fivePlusImage;
    bool isFade;
    bool isActive;

    void Awake()
    {
        EventsManager1.Instance.StartListening("FadeOutTypeOfPlayController->FadeTypeOfPlayImages", FadeTypeOfPlayImages);
    }

    void FadeTypeOfPlayImages()
    {
        // The target alpha comes from isFade before it flips: 0 on the first call, then 1, then 0,
        // and so on.
        twoPlusImage.DOFade(isFade ? 1 : 0, 0.2f).SetEase(Ease.InOutQuad);
        if (isFade)
        {
            ChangeStateOfTypeOfPlayButtons();
            fivePlusImage.DOFade(isFade ? 1 : 0, 0.2f).SetEase(Ease.InOutQuad);
        }
        else
        {
            fivePlusImage.DOFade(isFade ? 1 : 0, 0.2f).SetEase(Ease.InOutQuad).OnComplete(ChangeStateOfTypeOfPlayButtons);
        }
        isFade = !isFade;
    }

    /// <summary>
    /// The buttons are set to the current isActive value, and then the flag is flipped, so the next
    /// call does the opposite.
    /// </summary>
    void ChangeStateOfTypeOfPlayButtons()
    {
        twoPlusImage.gameObject.SetActive(isActive);
        fivePlusImage.gameObject.SetActive(isActive);
        isActive = !isActive;
    }

    void OnDestroy()
    {
        EventsManager1.Instance.StopListening("FadeOutTypeOfPlayController->FadeTypeOfPlayImages", FadeTypeOfPlayImages);
    }
}
