/*
 * On click, plays the button sound and raises "SetActiveTask" for whichever listener handles it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class QuestionElement : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        SoundManager.Instanse.SoundPlay("OtherButton");
        EventsManager.Instance.TriggerEvent("SetActiveTask");
    }
}
