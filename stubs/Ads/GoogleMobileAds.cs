// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): the types that src/GoogleMobileAds' client interfaces name.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdSize { }
    public enum AdPosition { Top, Bottom }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
