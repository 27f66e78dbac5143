namespace GoogleMobileAds.Api
{
    // A set of values that describe the native ad types.
    public enum NativeAdType
    {
        // Template for a custom native ad format.
        CustomTemplate
    }
}
