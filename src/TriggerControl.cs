/*
 * Lets a character other than george snatch bags that enter its trigger. A collider tagged Bag has
 * a one in seven chance to be taken, since Random.Range(0, 7) returns 0 to 6. TakeBag detaches the
 * bag from its conveyor, lifts it above earlier bags in sorting order and moves it to this
 * character. For a player's bag, the Pepa and Hippo_papa controllers found in Start speak and the
 * bag's outline turns from green to red.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TriggerControl : MonoBehaviour
{
    public PlayerType type;
    public PlayerController controller;
    public List<DragGame_Child> takenBags;
    public bool taken;
    [SerializeField]
    private PandaType _pandaType;
    public PlayerController pepaController;
    public PlayerController papaController;
    private int count;

    private void Start()
    {
        // Objects named Pepa and Hippo_papa must exist when Start runs, or GetComponent is called
        // on null and throws.
        pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
        papaController = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();
        takenBags = new List<DragGame_Child>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Bag")
        {
            if (type != PlayerType.george && Random.Range(0, 7) == 0)
            {
                TakeBag(other);
            }
        }
    }

    private void TakeBag(Collider2D other)
    {
        // Skips bags being dragged, dropped wrongly, busy going back or already moving.
        if ((((other.GetComponent<DragGame_Child>().currentState != DragGame_Child_State.drag && other.GetComponent<DragGame_Child>().currentState != DragGame_Child_State.dropWrong) && !other.GetComponent<DragGame_Child>().busyBack) && !other.GetComponent<DragGame_Child>().isInMoveNow))
        {
            if (other.GetComponent<DragGame_Child>().type != PlayerType.other)
            { other.GetComponent<Bag>().taken = true; }
            controller.animPlayer.Play("take_bag");
            // The parent is saved before the bag is unparented, and the conveyor's addedObject is
            // cleared.
            other.GetComponent<DragGame_Child>().SaveParent(other.transform.parent);
            other.GetComponent<DragGame_Child>().parent.GetComponent<Conveyor>().addedObject = null;
            other.transform.parent = null;
            // count grows with each bag this trigger takes, so the first bag gets order 6, the
            // second 7.
            count++;
            string s = string.Empty;
            // Sorting layer by panda type: kid Default, mama UI, papa dog; any other type passes
            // an empty string.
            switch (_pandaType)
            {
                case PandaType.pandaKid:
                    s = "Default";
                    break;
                case PandaType.pandaMama:
                    s = "UI";
                    break;
                case PandaType.pandaPapa:
                    s = "dog";
                    break;
                default:
                    break;
            }
            other.GetComponent<DragGame_Child>().SetTemp__OrderInLayer(s);
            other.GetComponent<DragGame_Child>().SetTemp__OrderInLayer(5 + count);
            takenBags.Add(other.GetComponent<DragGame_Child>());
            other.GetComponent<Bag>().moveSpeed = 4f;
            other.GetComponent<Bag>().wait = true;
            other.GetComponent<Bag>().Move(transform);
            if (GameSettings.IsSoundsEnabled())
                AudioSource.PlayClipAtPoint(Scene8.instance.winBaggage, Scene8.instance.transform.position);
            if (other.GetComponent<Bag>().type != PlayerType.other)
            {
                // StartCoroutine by name finds the private PapaTalk; Pepa also speaks about half
                // the time, since Random.Range(0, 2) gives 0 or 1.
                StartCoroutine("PapaTalk");
                if(Random.Range(0, 2) == 0)
                {
                    StartCoroutine(PepaTalk("Maybe someone else have taken our luggage"));
                }
                other.GetComponent<Bag>().outlineGreen.SetActive(false);
                other.GetComponent<Bag>().outlineRed.SetActive(true);
            }
            // Every player bag taken so far is raised to the newest order, so they share the top
            // value while other bags keep the order they got when taken.
            foreach (DragGame_Child child in takenBags)
            {
                if (child.type != PlayerType.other)
                {
                    child.SetTemp__OrderInLayer(5 + count);
                }
            }
        }
    }

    private IEnumerator PapaTalk()
    {
        SoundEffectsController.StopAll();
        // WaitWhile calls TalkDelayed every frame until it returns false.
        yield return new WaitWhile(() => papaController.TalkDelayed("Pandas are scattered", false));
    }

    private IEnumerator PepaTalk(string phrase)
    {
        SoundEffectsController.StopAll();
        yield return new WaitWhile(() => pepaController.TalkDelayed(phrase, false));
    }
}
