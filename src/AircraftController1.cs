/*
 * Starts the plane sound when the scene starts and, when the base flight logic calls LoadNext,
 * clears the sound clip and opens the menu scene.
 */
using DG.Tweening;
using UnityEngine;

internal class AircraftController1 : ATakeOffLanding1
{
    #region Protected Methods

    protected override void Awake()
    {
        // The base Awake finds the tagged animator that the inherited Update reads every frame.
        base.Awake();
    }

    private void Start()
    {
        SoundManager1.Instanse.SoundPlay("PlaneSound"); 
    }

    protected override void LoadNext()
    {
        SoundManager1.Instanse.SoundPlayer.clip = null;
        base.LoadNext();  
        FenveFen.SceneLoader.Instance.SwitchToScene(FenveFen.Scenes.Menu,FenveFen.SceneLoader.TransitionMethod.Default,-1,0);
    }
    #endregion
}
