/*
 * Plays the final scene: it shows the city named in PlayerPrefs under CurrentCity, defaulting to
 * Hawaii, and runs the four final character animations. After 2.5 s it shows the city label, any
 * extra object for Hawaii or Mexico, the effects and a photo sound, then fireworks 0.7 s later.
 * After another 4 s it hides the small banner and loads the main menu.
 */
using Assets.Game._Airport_New.Scripts;
using Assets.Game._Airport_New.Scripts.Telvivik;
using FenveFen;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scene9 : MonoBehaviour
{
    public GameObject[] cities;
    public Text cityText;
    public GameObject effects;
    public GameObject hawaii, mexico;
    public AudioClip photo;
    public AudioClip fireworks;

    int randomCity;

    PlayerController pepaController, georgeController, mamaController, papaController;
    int soundHash;
    void Awake() {
        // Every entry in cities whose name equals the stored string is activated, and none is when
        // nothing matches. The label shows the string in either case.
        string currentCity = PlayerPrefs.GetString("CurrentCity", "Hawaii");
        foreach (var item in cities) {
            if (item.name == currentCity) {
                item.SetActive(true);
            }
        }

        cityText.text = currentCity;
    }

    void Start() {
        pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController = GameObject.Find("George").GetComponent<PlayerController>();
        mamaController = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();

        InitLayers();

        StartCoroutine(Process());
    }



    private void InitLayers() {
        StaticParams.SetOrderInLayer("Hippo_mama", 20);
        StaticParams.SetOrderInLayer("Hippo_papa", 40);
        // George is given 600, far above the others' 20 to 80.
        StaticParams.SetOrderInLayer("George", 600);
        StaticParams.SetOrderInLayer("Pepa", 80);
    }

    IEnumerator Process() {

        papaController.animPlayer.Play("final_Hippo_papa");
        mamaController.animPlayer.Play("final_Hippo_mama");
        pepaController.animPlayer.Play("final_Pepa");
        georgeController.animPlayer.Play("final_George");

        yield return new WaitForSeconds(2.5f);

        cityText.gameObject.SetActive(true);

        // Compares the label text set in Awake, so only exact Hawaii or Mexico names bring up
        // their extra object.
        if (cityText.text == "Hawaii") {
            hawaii.SetActive(true);
        }
        if (cityText.text == "Mexico") {
            mexico.SetActive(true);
        }

        effects.gameObject.SetActive(true);

        if (GameSettings.IsSoundsEnabled()) {
            AudioSource.PlayClipAtPoint(photo, this.transform.position);
        }
        yield return new WaitForSeconds(0.7f);
        if (GameSettings.IsSoundsEnabled()) {
            AudioSource.PlayClipAtPoint(fireworks, this.transform.position);
        }
        yield return new WaitForSeconds(4f);

        ManagerGoogle.Instance.HideSmallBanner(true);

        SceneLoader.Instance.SwitchToScene(Scenes.MainMenu, SceneLoader.TransitionMethod.Default, -1, LoadSceneMode.Single);

    }

    bool TalkDelayed(string _clipName, bool isStrongNameEqual) {

        // A zero hash means no clip is tracked, so one is started. The method returns true when
        // IsThisClipEnded reports true; otherwise it clears the hash and returns false, so the
        // next call starts the clip again.
        if (soundHash == 0) {
            soundHash = SoundEffectsController.Play_By_Name_Delayed(_clipName, true);
        }

        if (SoundEffectsController.IsThisClipEnded(soundHash)) {
            return true;
        }
        else {
            soundHash = 0;
            return false;
        }
    }
}
