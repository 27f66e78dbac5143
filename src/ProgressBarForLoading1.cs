/*
 * Shows a fill bar for the asynchronous menu load. The bar stays hidden until a LoadMenu event
 * starts the load, and Update then copies the operation's progress into it.
 */
using FenveFen;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ProgressBarForLoading1 : MonoBehaviour
{
    #region Fields

    private UnityEngine.UI.Image content;
    private AsyncOperation asyncs;
    private GameObject progressBar;
    private float oldValue;
    private float curValue;
    #endregion

    #region Protected Methods

    private void Awake()
    {
        oldValue = curValue = 0f;
        content = GameObject.Find("Content").GetComponent<UnityEngine.UI.Image>();
        progressBar = GameObject.Find("ProgressBar");
        EventsManager1.Instance.StartListening("LoadMenu", new UnityAction(LoadingMenuInProcess));
        progressBar.SetActive(false);
    }

    private void Update()
    {
        // No load exists before LoadMenu, so there is nothing to show.
        if (asyncs == null)
            return;
        curValue = asyncs.progress;
        // fillAmount is written only when the progress changes. A progress of 0.45 fills 45
        // percent of the image.
        if (curValue != oldValue)
        {
            content.fillAmount = curValue;
            oldValue = curValue;
        }
    }


    #endregion

    #region Private Methods

    private void LoadingMenuInProcess()
    {
        LoadingInprocessLevel();
    }

    private void LoadingInprocessLevel()
    {
        progressBar.SetActive(true);
        // The scene is loaded by the string form of Scenes.Menu, so that enum name must match the
        // scene name in the build.
        asyncs = SceneManager.LoadSceneAsync(Scenes.Menu.ToString());
    }


    private void OnDestroy()
    {
        EventsManager1.Instance.StopListening("LoadMenu", new UnityAction(LoadingMenuInProcess));
    }

    #endregion
}
