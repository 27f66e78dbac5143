/*
 * Runs a wiping scene on top of MaskCamera. Start sets up input, reinitialises the mask with a 95%
 * reveal threshold, and applies any unlock count queued through f_SetLoadParams. Each frame pumps
 * input, then Process samples the held pointer every 0.2 s and stops coroutines when the pointer
 * barely moves. Once the mask reports the image as shown, b_end is set and the mask stops being
 * processed. Escape returns to the main menu.
 */
using UnityEngine;

using FenveFen;

public class Cleaning : BaseController 
{
    bool finish = false;
    bool animating = false;

    public override void Init()
    {
        Release();
        MaskCamera.Instance.Init();
        MaskCamera.Instance.SetPercentToShow(0.95f);
        MaskCamera.Instance.isCleared = false;
        animating = false;
        finish = false;
        b_end = false;
    }

    bool b_end = false;
    bool b_continue = true;

    /// <summary>
    /// These are static so a caller can queue the unlock before this scene's Start runs. f_Load
    /// then adds partForLoad to the saved CleaningLevelsOpen count once and clears the flag.
    /// </summary>
    static bool load;
    static int partForLoad; 
    public void f_Load()
    {
        PlayerPrefs.SetInt("CleaningLevelsOpen", PlayerPrefs.GetInt("CleaningLevelsOpen") + partForLoad);
        load = false;
    }

    public static void f_SetLoadParams(int b)
    {
        partForLoad = b;
        load = true;
    }

    void Start()
    {
        InputManager.Instance.Init();
        Init();
        if(load)
        f_Load();
    }

    public override void Release()
    {
        MaskCamera.Instance.Release();
    }

    

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        { SceneLoader.Instance.SwitchToScene(Scenes.MainMenu); }

        InputManager.Instance.Process();
        Process();
    }

    void Animating()
    {
        animating = true;
        b_end = true;
    }

    float time;
    Vector3 first_pos;

    public override void Process()
    {

        if (Input.GetMouseButtonDown(0))
        {
            time = Time.time;
            first_pos = Input.mousePosition;

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (!Physics.Raycast(ray, out hit, 500f))
            {
                return;
            }
        }

        if (Input.GetMouseButton(0))
        {
            // Every 0.2 s the current pointer is compared with the one stored at the previous
            // sample, and both values are then reset. Each check therefore spans one interval, and
            // a move under 0.5 pixels counts as standing still.
            if(!b_end)
            if (Time.time - time > 0.2f)
            {
                CheckPos(first_pos, Input.mousePosition, 0.5f);
                time = Time.time;
                first_pos = Input.mousePosition;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            StopAllCoroutines();
        }

        if ( MaskCamera.Instance.IsImageShown && !animating )
        {
            Animating();
        }

        if(!b_end)
        MaskCamera.Instance.Process();
    }

    void CheckPos(Vector3 newpos, Vector3 lastpos, float delta)
    {

        if (Vector3.Distance(lastpos, newpos) < delta)
        {
            StopAllCoroutines();
            b_continue = false;
        }
        else if (!b_continue)
        {
            b_continue = true;
        }
    }
}
