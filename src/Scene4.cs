/*
 * Plays the drive to the airport. After one second a narration clip starts, and Process waits
 * until StopRoad is called; then Pepa speaks, and four seconds later the DutyFree scene loads.
 * When the object is destroyed, it stores parameters for the next scene through the manager that
 * Zenject injects.
 */
using System.Collections;
using AirportNew.AirportEnums;
using DialogsDutyFreeEnum = AirportNew.AirportEnums.DialogsDutyFreeEnum;
using AirportNew.DutyFreeGoToShop;
using AirportNew.ParametersBetweenScenesManager;
using FenveFen;
using UnityEngine;
using Zenject;


public class Scene4 : MonoBehaviour {

    public Animator roadAnim;
    public AudioSource carSound;

    // no serialized reference to objects on scene, in order to reduce size of assets
    private PlayerController pepaController;
    private PlayerController georgeController;
    private PlayerController mamaController;
    private PlayerController papaController;

    private bool pepaTalk;

    // talk params
    private int soundHash;

    /// <summary>
    /// Never changed in this class, so the exported parameters always carry true.
    /// </summary>
    bool _isTwoPlusChosen = true;

    private IParametersBetweenScenesManager _parametersBetweenScenesManager;

    /// <summary>
    /// Zenject calls this to inject the manager; if injection never happens, the field stays null
    /// and the export in OnDestroy throws.
    /// </summary>
    [Inject]
    public void Constructor(IParametersBetweenScenesManager parametersBetweenScenesManager) {
        _parametersBetweenScenesManager = parametersBetweenScenesManager;
    }

    private void Awake() {
        pepaController   = GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController = GameObject.Find("George").GetComponent<PlayerController>();
        mamaController   = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController   = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();
    }

    private void Start() {
        if (GameSettings.IsSoundsEnabled()) {
            carSound.enabled = true;
        }
        else {
            carSound.enabled = false;
        }
        InitLayers();
        StartCoroutine(Process());
    }

    /// <summary>
    /// The export runs whenever this object is destroyed, not only after Process has reached the
    /// scene switch.
    /// </summary>
    private void OnDestroy() {
        SetExportParametersForNextScene();
    }

    private void SetExportParametersForNextScene() {

        ParametrsBetweenDutyFreeAndDutyFreeMiniGame exportParmeters = new ParametrsBetweenDutyFreeAndDutyFreeMiniGame(DialogsDutyFreeEnum.FamilyEnum.PEPPA, DialogsDutyFreeEnum.FamilyEnum.PEPPA, "hp-40", _isTwoPlusChosen);

        _parametersBetweenScenesManager.SerializeInMemory(exportParmeters);
    }

    private void InitLayers() {
        StaticParams.SetOrderInLayer("car_ctrlr",  20);
    }

    /// <summary>
    /// Stops the road animation and sets pepaTalk, which is the only thing that releases Process
    /// from its wait; nothing in this class calls it.
    /// </summary>
    public void StopRoad() {
        roadAnim.Stop();
        pepaTalk = true;
    }

    /// <summary>
    /// Starts a clip when soundHash is 0, returns true while IsThisClipEnded reports true, and
    /// otherwise clears soundHash. isStrongNameEqual is ignored and true is always passed.
    /// </summary>
    public bool TalkDelayed(string _clipName, bool isStrongNameEqual) {
        if (soundHash == 0) {
            soundHash = SoundEffectsController.Play_By_Name_Delayed(_clipName, true);
        }

        if (SoundEffectsController.IsThisClipEnded(soundHash)) { return true; }
        soundHash = 0;
        return false;
    }

    private IEnumerator Process() {
        yield return new WaitForSeconds(1f);
        SoundEffectsController.Play_By_Name_Delayed("Dad drives to the airport", false);
        while (!pepaTalk) { yield return new WaitForEndOfFrame(); }
        while (pepaController.TalkDelayed("Here we are", false)) { yield return new WaitForEndOfFrame(); }
        pepaController.animPlayer.SetBool("IdleTalking", false);
        yield return new WaitForSeconds(4f);
        SceneLoader.Instance.SwitchToScene(Scenes.DutyFree);
    }

}
