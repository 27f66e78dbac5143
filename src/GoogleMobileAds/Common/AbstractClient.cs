/*
 * Declares the platform client contracts behind the ad API types: a loader for custom native
 * templates, an accessor for one custom native ad, an interstitial client, an SDK initializer and
 * a native express banner client. The ad methods return void or bool, so load outcomes reach the
 * caller only through the EventHandler events. A caller therefore subscribes to these events
 * before it calls LoadAd with an AdRequest, and it then waits for a loaded or failed event.
 * Showing, hiding and destroying are separate calls from loading.
 */
using GoogleMobileAds.Api;
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common {
	/// <summary>
	/// Unlike the other clients, this one has no generic loaded event, only the failure event and
	/// one that carries CustomNativeEventArgs.
	/// </summary>
	public interface IAdLoaderClient {
		#region AdLoader callback events.
		// Occurs when an ad fails to load.
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		
		// Occurs when a custom native ad has loaded.
		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
		#endregion

		#region AdLoader methods
		
		// Loads an AdRequest with the settings and custom template formats.
		void LoadAd(AdRequest request);
		
		#endregion
	}

    /// <summary>
    /// Read access to one loaded custom native ad: assets are looked up by string key, text comes
    /// back as a string and images as raw bytes.
    /// </summary>
    public interface ICustomNativeTemplateClient {
        #region Custom native template methods
        string GetTemplateId();

        /// <summary>
        /// Returns raw bytes rather than a texture, so turning them into a Unity texture is left to
        /// the caller.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);
        
        /// <summary>
        /// Takes an asset name, so a click is reported against one asset, while RecordImpression
        /// takes no argument and covers the whole ad.
        /// </summary>
        void PerformClick(string assetName);

        void RecordImpression();
        #endregion
    }

  /// <summary>
  /// IsLoaded is the only synchronous way to check readiness; every other outcome arrives through
  /// the five events.
  /// </summary>
  public interface IInterstitialClient
  {
    #region Interstitial callback events

    // Occurs when an interstitial ad is loaded.
    event EventHandler<EventArgs> OnAdLoaded;

    // Occurs when an interstitial ad failed to load.
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    // Occurs when an interstitial ad is opening.
    event EventHandler<EventArgs> OnAdOpening;

    // Occurs when an interstitial ad is closed.
    event EventHandler<EventArgs> OnAdClosed;

    // Occurs when an interstitial ad is in the process of leaving the application.
    event EventHandler<EventArgs> OnAdLeavingApplication;

    #endregion

    #region Interstitial methods

    // Creates a new interstitial ad using the specified ad unit ID.
    void CreateInterstitialAd(string adUnitId);

    // Sends a request to load an interstitial ad. 
    void LoadAd(AdRequest request);
    
    // Checks if an interstitial ad has been successfully loaded and assets have
    // been fetched.
    bool IsLoaded();

    // Displays an interstitial ad. 
    void ShowInterstitial();

    // Destroys the interstitial ad.
    void DestroyInterstitial();

    #endregion
  }

  /// <summary>
  /// One entry point that takes an application ID string; neither a return value nor an event
  /// reports whether it succeeded.
  /// </summary>
  public interface IMobileAdsClient
  {
    void Initialize(string appId);
  }

  /// <summary>
  /// Banner-style client with two creation overloads: one places the view by an AdPosition and the
  /// other at integer x and y coordinates. Show and hide only toggle visibility, while destroy ends
  /// the view.
  /// </summary>
  public interface INativeExpressAdClient
  {
    #region Native Express banner ad callback events

    // Occurs when an ad is successfully loaded.
    event EventHandler<EventArgs> OnAdLoaded;

    // Occurs when an ad fails to load.
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    // Occurs when an ad opens an overlay that covers the screen.
    event EventHandler<EventArgs> OnAdOpening;

    // Occurs when a user exits the application after clicking on an ad
    // (e.g. to go to the App Store or browser).
    event EventHandler<EventArgs> OnAdLeavingApplication;

    // Occurs when an ad returns to application after being covering the
    // screen.
    event EventHandler<EventArgs> OnAdClosed;

    #endregion

    #region Native Express banner ad methods

    // Creates a NativeExpressAdView with the specified AdSize and
    // AdPosition at the top of the screen.
    void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

    // Creates a NativeExpressAdView with the specified AdSize at the
    // given location.
    void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);
    
    // Sends a request to load an ad for the NativeExpressAdView. 
    void LoadAd(AdRequest request);
    
    // Shows the NativeExpressAdView on the screen.
    void ShowNativeExpressAdView();
    
    // Hides the NativeExpressAdView from the screen.
    void HideNativeExpressAdView();

    // Destroys the NativeExpressAdView, releasing all resources associated
    // with it.
    void DestroyNativeExpressAdView();

    #endregion
  }
}
