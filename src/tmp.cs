/*
 * Button-handler MonoBehaviour; calling OnCkl quits the application, which the Unity editor
 * ignores.
 */
using DG.Tweening;

public class tmp : UnityEngine.MonoBehaviour {
    void Start () {
	
	}
	
	void Update () {
	
	}

    public void OnCkl()
    {
        UnityEngine.Application.Quit();
    }
}
