#if _USE_GOOGLE_ADS
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsInterstitialHandler
{
    public static void RegisterHander(AdListenerEvent listener)
    {
        //Register for ad events.
        listener.AdClosed += FireAdClosed;
        listener.AdClosing += FireAdClosing;
        listener.AdFailedToLoad += FireAdFailedToLoad;
        listener.AdLeftApplication += FireAdLeftApplication;
        listener.AdLoaded += FireAdLoaded;
        listener.AdOpened += FireAdOpened;
    }
    // Remove evennt handles
    public static void RemoveHander(AdListenerEvent listener)
    {
        listener.AdClosed -= FireAdClosed;
        listener.AdClosing -= FireAdClosing;
        listener.AdFailedToLoad -= FireAdFailedToLoad;
        listener.AdLeftApplication -= FireAdLeftApplication;
        listener.AdLoaded -= FireAdLoaded;
        listener.AdOpened -= FireAdOpened;
    }
    #region EVENT HANDLE
    private static void FireAdClosed(object sender, System.EventArgs e)
    {
        if (!AdsAdmob.Interstitial.IsLoaded())
        {
            AdsAdmob.RequestInterstitial();
        }
        Debug.Log("Interstitial Ad Closed");
    }
    private static void FireAdClosing(object sender, System.EventArgs e)
    {
        Debug.Log("Interstitial Ad Closing");
    }
    private static void FireAdFailedToLoad(object sender, System.EventArgs e)
    {
        Debug.Log("Interstitial Ad Failed to Load");
        AdsAdmob.isInterstitialLoading = false;
    }
    private static void FireAdLeftApplication(object sender, System.EventArgs e)
    {
        Debug.Log("Interstitial Fire Ad Left App.");
    }
    private static void FireAdLoaded(object sender, System.EventArgs e)
    {
        AdsAdmob.isInterstitialLoading = false;
        if (AdsAdmob.IsShowIntersNow)
        {
            AdsAdmob.ShowInterstitial();
        }
    }
    private static void FireAdOpened(object sender, System.EventArgs e)
    {
        
    }
    #endregion
}
#endif
