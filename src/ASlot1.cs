/*
 * Base for drop and tap targets that check an item against an expected character name. On a match,
 * subclasses compare a count with the four constants to pick one character-state event, and each
 * event asks that character to switch to its passport-giving state.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public abstract class ASlot1 : MonoBehaviour, IDropHandler
{
    protected const int HippoMamaCheck = 0;
    protected const int GeorgeCheck = 1;
    protected const int PeppaCheck = 2;
    protected const int HippoPapaCheck = 3;

    protected bool isTwoPlusChosen;

    protected string currentCharacter;
    protected AUIInteactiveObj1 item;

    protected virtual void Awake()
    {
        // The mode flag is read once, on Awake.
        isTwoPlusChosen = ChosenCountryAndGameModeContainer1.IsTwoPlusChosen;
    }

    public abstract void OnDrop(PointerEventData eventData);
    public abstract void OnTap(AUIInteactiveObj1 item);

    protected void HippoMamaCheckLogic() => 
        EventsManager1.Instance.TriggerEvent("MamaChangeState", "GivePassportState");

    protected void GeorgeCheckLogic() =>
        EventsManager1.Instance.TriggerEvent("GeorgeChangeState", "GivePassportState");

    protected void PeppaCheckLogic() =>
        EventsManager1.Instance.TriggerEvent("PeppaChangeState", "GivePassportState");

    protected void HippoPapaCheckLogic() =>
        EventsManager1.Instance.TriggerEvent("PapaChangeState", "GivePassportState");
}
