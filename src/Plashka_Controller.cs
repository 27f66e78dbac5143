/*
 * Scales a UI image from the pixel height of an AdMob 320x50 banner and the camera's pixel width,
 * and lets other code show or hide it. Awake publishes the component as the static Instance, Start
 * sizes the image once, and Show_Plashka switches the Image on or off. A nested class reads the
 * Android display size through JNI the first time it is accessed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Plashka_Controller : MonoBehaviour
{
    [SerializeField]
    Image Plashka;
    public static Plashka_Controller Instance { get; private set; }

    public void Awake()
    {
        // Each Awake overwrites Instance, so the most recently woken controller is the one
        // reachable statically.
        Instance = this;
        
    }



    void Start()
    {
        Get_Size_Banner();
    }

    public void Show_Plashka(bool stat)
    {
        if (stat == true)
        {
            Plashka.GetComponent<Image>().enabled = true;
        }
        else
        {
            Plashka.GetComponent<Image>().enabled = false;
        }
    }

    void Update()
    {

    }

    public void Get_Size_Banner()
    {
        float pixI_Wight_Man = 0.003125f;
        float pixI_Wight_Pad = 0.02f;

        Vector2 AdSize = AdmobAd.Instance().GetAdSizeInPixels(AdmobAd.BannerAdType.Universal_Banner_320x50);

        float currendWidth = Camera.main.pixelWidth;
        float currendHeight = Camera.main.pixelHeight;



        float widthn = Screen.width;
        float heightn = Screen.height;

        Debug.Log("Size Wight  = " + currendWidth);
        Debug.Log("Size Height  = " + currendHeight);

        Debug.Log("Size WightN  = " + widthn);
        Debug.Log("Size HeightN  = " + heightn);

        Debug.Log("Size plashka   111  = " + Plashka.transform.localScale);
        Debug.Log("Size plashka   222  = " + Plashka.GetComponent<RectTransform>().localScale);

        Debug.Log("Size banner  = " + AdSize);

        // Both orientation branches compute the same scale.
        if ((Screen.orientation == ScreenOrientation.Portrait) || (Screen.orientation == ScreenOrientation.PortraitUpsideDown))
        {
            // Converts the banner height from screen pixels to camera pixels; with a full-screen
            // camera the two heights match, so a 50 px banner gives 50 and a y scale of 50 * 0.02
            // + 0.1 = 1.1.
            float one_piel = (AdSize.y / heightn) * currendHeight;
            float two_piel = currendWidth;
            Debug.Log("x: " + ((two_piel * 0.003125f) + 0.1f));
            // For x, a camera 320 px wide gives 320 * 0.003125 + 0.1 = 1.1.
            Plashka.GetComponent<RectTransform>().localScale = new Vector2((two_piel * pixI_Wight_Man) + 0.1f, (one_piel * pixI_Wight_Pad) + 0.1f);
        }
        else
        {
            float one_piel = (AdSize.y / heightn) * currendHeight;
            float two_piel = currendWidth;
            Plashka.GetComponent<RectTransform>().localScale = new Vector2((two_piel * pixI_Wight_Man) + 0.1f, (one_piel * pixI_Wight_Pad) + 0.1f);
        }
    }






    public class DisplayMetricsAndroid
    {
        /// <summary>
        /// Runs once, on first access to either property; off Android it returns early and both
        /// values stay 0.
        /// </summary>
        static DisplayMetricsAndroid()
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }

            // The using blocks dispose each Java reference once the metrics are read.
            using (var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (new AndroidJavaClass("android.util.DisplayMetrics"))
            using (var displayMetrics = new AndroidJavaObject("android.util.DisplayMetrics"))
            using (var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            using (var windowsManager = activity.Call<AndroidJavaObject>("getWindowManager"))
            using (var display = windowsManager.Call<AndroidJavaObject>("getDefaultDisplay"))
            {
                // getMetrics fills the passed DisplayMetrics object in place, so its pixel fields
                // are read only after this call.
                display.Call("getMetrics", displayMetrics);
                HeightPixels = displayMetrics.Get<int>("heightPixels");
                WidthPixels = displayMetrics.Get<int>("widthPixels");
            }
        }

        public static int HeightPixels { get; protected set; }
        public static int WidthPixels { get; protected set; }
    }
}
