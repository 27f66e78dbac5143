/*
 * Loops the sound player during the landing scene and, when the base flight logic calls LoadNext,
 * opens the menu, turns the loop off and clears the clip.
 */
using DG.Tweening;
using UnityEngine;
using FenveFen;

internal class LandingController1 : ATakeOffLanding1
{

    #region Protected Methods

    void Start()
    {
        SoundManager1.Instanse.SoundPlayer.loop = true;
    }

    protected override void LoadNext()
    {
        SceneLoader.Instance.SwitchToScene(FenveFen.Scenes.Menu,SceneLoader.TransitionMethod.Default,-1,0);
        SoundManager1.Instanse.SoundPlayer.loop = false;
        SoundManager1.Instanse.SoundPlayer.clip = null;
    }
    #endregion
}
