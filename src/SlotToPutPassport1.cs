/*
 * Single passport slot, reachable through a static Instance, that sends both dragged and tapped
 * passports through one check against the character name set by event. A matching passport
 * advances count, which picks the next character's event in order; it also blocks canvas input and
 * plays a random win sound. A wrong passport plays a rebuke when no sound is playing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SlotToPutPassport1 : ASlot1
{
    private GraphicRaycaster raycaster;

    public static SlotToPutPassport1 Instance { get; private set; }

    private int count;

    protected override void Awake()
    {
        Instance = this;
        EventsManager1.Instance.StartListening("SetCurrentCharacterName", SetCurrentCharacterName);
        raycaster = GameObject.FindGameObjectWithTag("Canvas_").GetComponent<GraphicRaycaster>();
        base.Awake();
    }

    public override void OnDrop(PointerEventData eventData)
    {
        // The dragged object must carry DraggableCommonPaspFivePlus1, and item is cleared right
        // after the check.
        item = eventData.pointerDrag.GetComponent<DraggableCommonPaspFivePlus1>();
        LogicOfCheck();
        item = null;
    }

    public override void OnTap(AUIInteactiveObj1 item)
    {
        this.item = item;
        LogicOfCheck();
        this.item = null;
    }

    public void IncrementCount()
    {
        count++;
    }

    private void SetCurrentCharacterName(string name) => currentCharacter = name;

    private void LogicOfCheck()
    {
        if (item.Name == currentCharacter)
        {
            if (count == HippoMamaCheck) HippoMamaCheckLogic();
            if (count == GeorgeCheck) GeorgeCheckLogic();
            if (count == PeppaCheck) PeppaCheckLogic();
            if (count == HippoPapaCheck) HippoPapaCheckLogic();
            // Clears the two-plus prompt's passport so its idle shake stops.
            if (isTwoPlusChosen) EventsManager1.Instance.TriggerEvent("CurrentSubjectToNull");

            count++;
            raycaster.enabled = false;
            // Range with int bounds excludes the maximum, so rand is 0 or 1 for an even pick.
            int rand = Random.Range(0, 2);
            if (rand == 0) SoundManager1.Instanse.SoundPlay("Win");
            else SoundManager1.Instanse.SoundPlay("Win-2");
        }
        else
        {
            if (!SoundManager1.Instanse.IsPlaying())
            {
                SoundManager1.Instanse.Play("NotYourPassport");
                EventsManager1.Instance.TriggerEvent("GiraffeChangeState", "IdleTalkState");
            }
        }
    }

    protected void OnDestroy()
    {
        EventsManager1.Instance.StopListening("SetCurrentCharacterName", SetCurrentCharacterName);
        Instance = null;
    }
}
