/*
 * Scene controller that finds the four characters by tag, starts their staggered entry and removes
 * each one when its destroy event fires. In the two-plus mode it waits two seconds, then, if the
 * canvas uses the common passport, builds the idle-shake prompt from the passport collection in
 * ServiceContainer1 and drives it every frame. On destroy it removes its event handlers and
 * disposes the prompt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PassportControlController1 : MonoBehaviour
{
    private PromptCommonPassportTwoPlus1 instanse;

    private Character1 HippoMama;
    private Character1 HippoPapa;
    private Character1 Peppa;
    private Character1 George;

    private bool GMove;
    private bool PMove;
    private bool HippoMamaMove;
    private bool HippoPapaMove;
    private bool isTwoPlusChosen;

    public bool typeOfGame;

    private void Awake()
    {
        InitFamily();
        isTwoPlusChosen = ChosenCountryAndGameModeContainer1.IsTwoPlusChosen;
        Subscribe();

        // The collection in ServiceContainer1 must be filled within these two seconds, since it is
        // read once then.
        if (isTwoPlusChosen)
            Invoke("StartTwoPlusScaleLogic", 2f);
    }

    private void Start()
    {
        StartCoroutine(StartMove());
    }

    private void Update()
    {

    }

    private void StartTwoPlusScaleLogic()
    {
        if (GetComponent<CanvasController1>().IsTwoPlusCommonPasport)
        {
            instanse = new PromptCommonPassportTwoPlus1(ServiceContainer1.GetCollection());
            // The prompt keeps its own reference to the dictionary, so clearing the static field
            // leaves the prompt working.
            ServiceContainer1.ContainerToNull();
            StartCoroutine(TwoPlusScaleLogic());
        }
    }

    private IEnumerator TwoPlusScaleLogic()
    {
        // Calls Execute once per frame, since Execute measures time with Time.deltaTime; the loop
        // ends when instanse is null.
        while (true)
        {
            if (instanse != null)
            {
                instanse.Execute();
            }
            else
            {
                break;
            }
            yield return null;
        }
    }

    private IEnumerator StartMove()
    {
        // Fires each character's entry event once as the timer passes 1, 1.6, 2.2 and 2.8 seconds.
        // The flags stop repeats on later frames, and the loop ends after 3 seconds.
        float timer = 0f;

        while (timer < 3f)
        {
            timer += Time.deltaTime;

            if (timer > 1f && !HippoMamaMove)
            {
                HippoMamaMove = !HippoMamaMove;
                EventsManager1.Instance.TriggerEvent("MamaChangeState", "MoveState");
            }
            if (timer > 1.6f && !GMove)
            {
                GMove = !GMove;
                EventsManager1.Instance.TriggerEvent("GeorgeChangeState", "JoyRunState");
            }
            if (timer > 2.2f && !PMove)
            {
                PMove = !PMove;
                EventsManager1.Instance.TriggerEvent("PeppaChangeState", "JoyRunState");
            }
            if (timer > 2.8f && !HippoPapaMove)
            {
                HippoPapaMove = !HippoPapaMove;
                EventsManager1.Instance.TriggerEvent("PapaChangeState", "MoveState");
            }
            yield return null;
        }
        StopCoroutine(StartMove());
    }

    private void Subscribe()
    {
        EventsManager1 events = EventsManager1.Instance;
        events.StartListening("DestroyHipMama", DestroyHippoMama);
        events.StartListening("DestroyHipPapa", DestroyHippoPapa);
        events.StartListening("DestroyPeppa", DestroyPeppa);
        events.StartListening("DestroyGeorge", DestroyGeorge);
    }

    /// <summary>
    /// Each destroy event must fire at most once per character, because the field is cleared first
    /// and a repeat finds null.
    /// </summary>
    private void DestroyHippoMama()
    {
        Character1 obj = HippoMama;
        HippoMama = null;
        Destroy(obj.gameObject);
    }

    private void DestroyHippoPapa()
    {
        Character1 obj = HippoPapa;
        HippoPapa = null;
        Destroy(obj.gameObject);
    }

    private void DestroyPeppa()
    {
        Character1 obj = Peppa;
        Peppa = null;
        Destroy(obj.gameObject);
    }

    private void DestroyGeorge()
    {
        Character1 obj = George;
        George = null;
        Destroy(obj.gameObject);
    }

    private void InitFamily()
    {
        // Each tagged object must exist in the scene when Awake runs.
        HippoMama = GameObject.FindGameObjectWithTag("HippoMama").GetComponent<HippoMama1>();
        HippoPapa = GameObject.FindGameObjectWithTag("HippoPapa").GetComponent<HippoPapa1>();
        Peppa = GameObject.FindGameObjectWithTag("Peppa").GetComponent<Peppa1>();
        George = GameObject.FindGameObjectWithTag("George").GetComponent<George1>();
    }

    private void OnDestroy()
    {
        EventsManager1 events = EventsManager1.Instance;
        events.StopListening("DestroyHipMama", DestroyHippoMama);
        events.StopListening("DestroyHipPapa", DestroyHippoPapa);
        events.StopListening("DestroyPeppa", DestroyPeppa);
        events.StopListening("DestroyGeorge", DestroyGeorge);

        if (instanse != null)
            instanse.Dispose();
    }
}
