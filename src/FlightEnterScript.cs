/*
 * Decides on first play whether the tutorial objects or the game root is shown, and draws a
 * full-screen texture whose alpha changes on each GUI pass. A PlayerPrefs flag records that the
 * tutorial was shown, so the static TutorialMode is true only in that first session. LoadGameLevel
 * ends the tutorial, sets the fade to run out again and activates the game.
 */
using Assets.Game._Airport_New.Scripts._Telvivik;
using UnityEngine;

public class FlightEnterScript : MonoBehaviour
{
    public static FlightEnterScript Instance;
    public static bool TutorialMode;

    public GameObject[] TutorialObjects;
    public GameObject Game;
    public TutorialManager Tutorial;

    public Texture2D FadeScreenTexture;
    public float FadeSpeed = 0.8f;

    private int _drawDepth = -1000;
    private float _alpha = 1.0f;
    /// <summary>
    /// Starts at -1 with alpha 1, so the overlay fades out on entry; at FadeSpeed 0.8 it reaches 0
    /// after about 1.25 seconds.
    /// </summary>
    private int _fadeDirection = -1;

    private void Awake()
    {
        Instance = this;
        if (!PlayerPrefs.HasKey(Airport3Parameters.FLIGHT_GAME_TUTORIAL_SHOWN))
        {
            PlayerPrefs.SetInt(Airport3Parameters.FLIGHT_GAME_TUTORIAL_SHOWN, 0);
        }

        int num = PlayerPrefs.GetInt(Airport3Parameters.FLIGHT_GAME_TUTORIAL_SHOWN);
        if (num == 0)
        {
            // The flag is stored before the tutorial runs, so leaving mid-tutorial still skips it
            // next time.
            PlayerPrefs.SetInt(Airport3Parameters.FLIGHT_GAME_TUTORIAL_SHOWN, 1);
            TutorialMode = true;

            foreach (var item in TutorialObjects)
            {
                item.SetActive(true);
            }
        }
        else
        {
            TutorialMode = false;
            Game.SetActive(true);
        }
    }

    private void OnGUI()
    {
        this._alpha = this._alpha + this._fadeDirection * this.FadeSpeed * Time.deltaTime;
        // Clamped so alpha stays within 0..1, and a later BeginFade(1) starts from the current
        // value instead of an overshoot.
        this._alpha = Mathf.Clamp01(this._alpha);
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, this._alpha);//set alpha value  
        GUI.depth = this._drawDepth;//make texture render on top (drawn last)  
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.FadeScreenTexture);//draw texture
    }

    public float BeginFade(int direction)
    {
        this._fadeDirection = direction;
        return (FadeSpeed);
    }

    void OnLevelWasLoaded()
    {
        this.BeginFade(-1);
    }

    public void LoadGameLevel()
    {
        TutorialMode = false;
        foreach (var item in TutorialObjects)
        {
            item.SetActive(false);
        }
        // Sets the direction back to -1 so the overlay keeps fading out while the game appears.
        OnLevelWasLoaded();

        Game.SetActive(true);
    }
}
