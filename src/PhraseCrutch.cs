/*
 * Scene singleton whose OnExitScene stops the current phrase through the sound component that
 * matches the active scene, Game1Remade or XRay. In any other scene it does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PhraseCrutch : MonoBehaviour
{
    public static PhraseCrutch Instance;

    void Awake()
    {
        // The last instance to run Awake replaces Instance.
        Instance = this;
    }

    public void OnExitScene()
    {
        if (SceneManager.GetActiveScene().name == "Game1Remade")
        {
            GetComponent<ControllerOfSounds>().StopPhrase();
        }
        else if (SceneManager.GetActiveScene().name == "XRay")
        {
            GetComponent<SoundManager1>().StopPhrase();
        }
    }
}
