/*
 * Downloads an asset bundle whose address depends on the system language, caching it by version,
 * and refills the shared sound effect list with the bundle's audio clips. Start launches the load
 * coroutine. OnGUI shows the download percentage while www is set. The coroutine clears www and
 * destroys its own game object when it finishes.
 */
using UnityEngine;
using System.Collections;

public class AssetBundleLoader : MonoBehaviour
{ 
    void Start()
    {
        string url = "http://assets.example/";
        url += Application.systemLanguage;
        url += "_android.unity3d";

        // Version 1 keys the cache, so a cached copy of this address is reused until the number
        // passed here changes.
        StartCoroutine(load(url, 1));
    }

    private WWW www;

    void Update()
    { 
    }

    IEnumerator load(string url, int version)
    {
        while (!Caching.ready)
        {
            yield return null;
        }
        www = WWW.LoadFromCacheOrDownload(url, version);
        yield return www;
        Debug.Log("Loaded ");

        if (www.error != null)
        {
            string error = www.error;
            www.Dispose();
            www = null;
            throw new System.Exception("WWW download had an error: " + error);
        }

        AssetBundle bundle = www.assetBundle;
        bundle.LoadAllAssets();

        SoundEffectsController.list_sound_effects.Clear();
        foreach (var asset in bundle.LoadAllAssets<AudioClip>())
        {
            SoundEffectsController.list_sound_effects.Add(asset);
        }

        bundle.Unload(false);
        www.Dispose();
        www = null;
        Destroy(this.gameObject);
    }

    void OnGUI()
    {
        if (www == null)
            return;

        int progress = (int)(www.progress * 100.0F);
        GUI.Label(new Rect(50, 50, 50, 50), progress.ToString());
    }
}
