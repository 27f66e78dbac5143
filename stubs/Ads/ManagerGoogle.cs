// Stand-in for the ad SDK facade (ManagerGoogle, AdsInterop, AdmobAd, FenveFen ad interfaces): no ad is ever shown, and a fullscreen request closes at once.
using System;
using UnityEngine;

namespace AdsInterop
{
    public enum AdPosition { Undefined, Bottom_Centered, Bottom_Left, Bottom_Right }

    public class AdSize
    {
        public static readonly AdSize Standard_banner_320x50 = new AdSize(320, 50);
        public AdSize(int width, int height) { Width = width; Height = height; }
        public int Width { get; }
        public int Height { get; }
    }
}

namespace FenveFen
{
    public interface IAdProvider { }

    // Told the banner's size and anchor whenever a banner is placed; no banner is ever placed here.
    public abstract class BannerListener : MonoBehaviour
    {
        protected abstract void BannerUpdated(Vector2 size, Vector2 anchor);
        protected void UpdateBannerPanel() { }
    }
}

public class ManagerGoogle : MonoBehaviour
{
    static ManagerGoogle _instance;

    public static event Action OnInterstitialClosed, OnInterstitialShown;

    // The ad manager lives across scenes; one is made on first use if no scene holds one.
    public static ManagerGoogle Instance
    {
        get
        {
            if (!_instance)
            {
                var go = new GameObject("ManagerGoogle");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<ManagerGoogle>();
            }
            return _instance;
        }
    }

    public GameObject purchase_btn;

    void Awake()
    {
        if (_instance && _instance != this) return;
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowSmallBanner(bool refresh) { }
    public void HideSmallBanner(bool destroy) { }
    public void ShowNativeBanner(bool refresh) { }
    public void HideNativeBanner(bool destroy) { }
    public void RefreshSmallBanner(AdsInterop.AdPosition pos, AdsInterop.AdSize size) { }
    public void RefreshNativeBanner(AdsInterop.AdPosition pos, AdsInterop.AdSize size) { }

    // No interstitial is loaded, so none is shown and the caller is released at once.
    public void ShowFullscreenBanner(bool a, bool b) => OnInterstitialClosed?.Invoke();
}

public class AdmobAd
{
    public enum BannerAdType { Universal_Banner_320x50 }

    static readonly AdmobAd _instance = new AdmobAd();
    public static AdmobAd Instance() => _instance;

    public Vector2 GetAdSizeInPixels(BannerAdType type) => new Vector2(320, 50);
}
