/*
 * Tappable passport that always plays a tap sound and hands itself to the passport slot unless it
 * is shaking.
 */
using UnityEngine.EventSystems;

public class TapableCommonPaspTwoPlus1 : ATap1, IPointerDownHandler
{
 
    public void OnPointerDown(PointerEventData eventData)
    {     
        SoundManager1.Instanse.SoundPlay("Tap-2");

        if (!isShaking)
            SlotToPutPassport1.Instance.OnTap(this);
    }
}
