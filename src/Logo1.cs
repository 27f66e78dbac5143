/*
 * Runs the logo screen. Once CharacterManager reports all characters made, it waits two seconds,
 * fades in a black overlay over one second and raises the events that end init and start the menu
 * load. The timed steps are chained through Invoke by method name, so renaming ShadeImage or
 * LoadScene breaks the chain.
 */
using FenveFen;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Logo1 : MonoBehaviour
{
    #region Public Properties

    public Image shadingImage;

    #endregion

    #region Private Properties

    private Color lerpedColor;
    private Text loadingText;
    private float startTime;
    private float time;
    private bool startShading;
    private bool isTriggedInvokeShading;

    #endregion

    #region Protected Methods

    private void Awake()
    {
        loadingText = GameObject.Find("LoadingText").GetComponent<Text>();
        loadingText.gameObject.SetActive(false);
    }
    
    private void Start()
    {
        startShading = false;
        isTriggedInvokeShading = false;
    }

    private void Update()
    {
        // The flag makes sure the two-second Invoke is scheduled only once.
        if (CharacterManager.IsAllFamilyWasMade && isTriggedInvokeShading == false)
        {
            Invoke("ShadeImage", 2f);
            isTriggedInvokeShading = true;
        }

        if (startShading == true)
            ShadingProcess();
    }
    #endregion

    #region Private Methods

    private void ShadeImage()
    {
        startShading = true;
        startTime = Time.time;
        Invoke("LoadScene", 1f);

    }

    private void LoadScene()
    {
        // ProgressBarForLoading1 listens for LoadMenu and responds by showing its bar and starting
        // the asynchronous menu load.
        EventsManager1.Instance.TriggerEvent("DestroyInit");
        loadingText.gameObject.SetActive(true);
        EventsManager1.Instance.TriggerEvent("LoadMenu");
    }


    private void ShadingProcess()
    {
        // The alpha equals the seconds since the fade began, and Color.Lerp clamps it. So 0.5 s
        // gives half-opaque black, and 1 s or more stays fully black.
        time = (Time.time - startTime) / 1.0f;
        lerpedColor = Color.Lerp(new Color(0, 0, 0, 0), new Color(0, 0, 0, 1), time);


        shadingImage.color = lerpedColor;
    }
    #endregion
}
