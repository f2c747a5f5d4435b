using UnityEngine;
#if _USE_GOOGLE_ADS
using GoogleMobileAds.Api;
public class AdsBannerHandles
{
    public static void RegisterHander(AdListenerEvent listener)
    {
        //Register for ad events.
        listener.AdClosed += FireAdClosed;
        listener.AdClosing  += FireAdClosing;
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
    private static void FireAdClosed(object sender, System.EventArgs e)
    {
        Debug.Log("Ad Closed");
    }
    private static void FireAdClosing(object sender, System.EventArgs e)
    {
        Debug.Log("Ad Closed");
    }
    private static void FireAdFailedToLoad(object sender, System.EventArgs e)
    {
        Debug.Log("Ad Failed to Load");
    }
    private static void FireAdLeftApplication(object sender, System.EventArgs e)
    {
        Debug.Log("Ad left application");
    }
    private static void FireAdLoaded(object sender, System.EventArgs e)
    {
        Debug.Log("Ad loaded");
        AdsAdmob.HideBannerAd();
    }
    private static void FireAdOpened(object sender, System.EventArgs e)
    {
        Debug.Log("Ad Opened");
    }
}
#endif
