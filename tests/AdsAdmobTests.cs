/*
 * Drives AdsAdmob the way a scene and game scripts would, and checks its static API against the
 * ads stub. The tests cover the ids picked by platform, the banner's load, show, hide and destroy,
 * the mapping of banner sizes, and an interstitial shown once it is loaded. They also cover the
 * time-out after a failed load, the contents of the ad request, and that nothing is requested
 * offline. Each test begins with StartAds, which resets the shared static state. The stub loads
 * and closes ads within the call, so each assertion can follow its call directly.
 */
using System;
using System.Threading;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// AdsAdmob keeps its ads in static fields: these tests stay in one class, which xunit never runs in parallel.
public class AdsAdmobTests
{
    // As a scene starts it: inspector fields set on an inactive object, then Awake when it is set active
    private static AdsAdmob StartAds(string interstitialId = "interstitial-id")
    {
        // Reachability is static and NothingIsRequestedOffline sets it to NotReachable, so each
        // start puts the device back online first.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // Clearing the static ads keeps a test from reading a Banner or Interstitial left over
        // from an earlier test.
        AdsAdmob.Banner = null;
        AdsAdmob.Interstitial = null;
        GameObject gameObject = new GameObject();
        gameObject.SetActive(false);
        AdsAdmob admob = gameObject.AddComponent<AdsAdmob>();
        admob.bannerUnitId = new BannerUnitId { android = "banner-id", ios = "ios-banner-id" };
        // An empty interstitialId makes every stub load of the interstitial fail, which the
        // failed-load test relies on.
        admob.interstitialUnitId = new InterstitialUnitId { android = interstitialId, ios = "ios-interstitial-id" };
        // No time-out, so that one test's request does not hold back the next test's
        admob.requestTimeOut = 0f;
        gameObject.SetActive(true);
        return admob;
    }

    [Fact]
    public void AwakeTakesTheInstanceAndThePlatformsIds()
    {
        AdsAdmob admob = StartAds();
        Assert.Same(admob, AdsAdmob.Instance);
        Assert.Equal("banner-id", AdsAdmob.BannerId);
        Assert.Equal("interstitial-id", AdsAdmob.InterstitialId);
        // Awake reads Application.platform, so starting again under IPhonePlayer must switch both
        // ids to the ios fields; the platform is put back before the asserts so that a failing
        // assert cannot leave it set for other tests.
        Application.platform = RuntimePlatform.IPhonePlayer;
        StartAds();
        Application.platform = RuntimePlatform.Android;
        Assert.Equal("ios-banner-id", AdsAdmob.BannerId);
        Assert.Equal("ios-interstitial-id", AdsAdmob.InterstitialId);
    }

    [Fact]
    public void BannerIsLoadedHiddenThenShownHiddenAndDestroyed()
    {
        AdsAdmob admob = StartAds();
        // BannerView fixes its size and position in its constructor, so the asserts below pass
        // only if the banner read next is built after these settings.
        admob.adsSize = AdsSize.Leaderboard;
        admob.verticalPosition = AdVerticalPosition.TOP;
        BannerView banner = AdsAdmob.Banner;
        int loads = 0;
        banner.AdLoaded += (sender, e) => loads++;
        AdsAdmob.RequestBannerAd();
        // The stub raises AdLoaded inside LoadAd, so one request gives exactly one load by this
        // line.
        Assert.Equal(1, loads);
        Assert.Same(AdSize.Leaderboard, banner.Size);
        Assert.Equal(AdVerticalPosition.TOP, banner.VerticalPosition);
        // The stub's own AdLoaded handler showed the banner, yet IsShown is false, so AdsAdmob
        // hides the banner again after its load and only ShowBannerAd shows it.
        Assert.False(banner.IsShown);
        AdsAdmob.ShowBannerAd();
        Assert.True(banner.IsShown);
        AdsAdmob.HideBannerAd();
        Assert.False(banner.IsShown);
        AdsAdmob.DestroyBanner();
        // NotSame also passes if Banner is null; it only checks that the destroyed view is not the
        // one left in Banner.
        Assert.NotSame(banner, AdsAdmob.Banner);
    }

    [Fact]
    public void AdRealSizeMapsEachAdsSize()
    {
        AdsAdmob admob = StartAds();
        // The array follows the declaration order of AdsSize, so the cast of i gives the matching
        // value: i = 4 is Leaderboard and must map to AdSize.Leaderboard. Reordering either list
        // breaks the test.
        AdSize[] sizes = { AdSize.SmartBanner, AdSize.Banner, AdSize.MediumRectangle, AdSize.IABBanner, AdSize.Leaderboard };
        for (int i = 0; i < sizes.Length; i++)
        {
            admob.adsSize = (AdsSize)i;
            Assert.Same(sizes[i], admob.AdRealSize);
        }
    }

    [Fact]
    public void InterstitialIsShownOnceLoadedAndTheNextIsLoadedWhenItCloses()
    {
        StartAds();
        InterstitialAd interstitial = AdsAdmob.Interstitial;
        int loads = 0, opens = 0;
        interstitial.AdLoaded += (sender, e) => loads++;
        interstitial.AdOpened += (sender, e) => opens++;
        AdsAdmob.ShowInterstitial();
        // The stub's Show does not check for a loaded ad, so opens staying 0 means
        // ShowInterstitial itself does nothing while no ad is loaded.
        Assert.Equal(0, opens);
        AdsAdmob.RequestInterstitial(true);
        // Asking for the ad to be shown after it loads opens it once, and because the stub closes
        // it at once a second load follows, hence one open and two loads.
        Assert.Equal(1, opens);
        Assert.Equal(2, loads);
        // Show used up only the first ad, so the ad from the second load is still loaded.
        Assert.True(interstitial.IsLoaded());
        AdsAdmob.DestroyInterstitial();
        Assert.False(interstitial.IsLoaded());
        Assert.NotSame(interstitial, AdsAdmob.Interstitial);
    }

    [Fact]
    public void FailedLoadClearsLoadingAndNoRequestGoesWithinTheTimeOut()
    {
        AdsAdmob admob = StartAds(interstitialId: string.Empty);
        admob.requestTimeOut = 0.2f;
        int failures = 0;
        AdsAdmob.Interstitial.AdFailedToLoad += (sender, e) => failures++;
        AdsAdmob.RequestInterstitial();
        Assert.Equal(1, failures);
        // The failure cleared isInterstitialLoading, so the request below is held back by the 0.2
        // s time-out and not by a pending load.
        Assert.False(AdsAdmob.isInterstitialLoading);
        AdsAdmob.RequestInterstitial();
        Assert.Equal(1, failures);
        admob.requestTimeOut = 0f;
        Thread.Sleep(300);
        // With the time-out at 0 and 300 ms gone by, this request goes through and fails again.
        AdsAdmob.RequestInterstitial();
        Assert.Equal(2, failures);
    }

    [Fact]
    public void RequestCarriesTestDevicesKeywordBirthdayAndGenderOnlyWhenSet()
    {
        AdsAdmob admob = StartAds();
        admob.isTest = true;
        admob.keyword = "puzzle";
        admob.birthDay = "2000-01-31";
        admob.gender = Gender.Female;
        AdRequest request = AdsAdmob.CreateAdRequest();
        // The simulator comes first, followed by a fixed device id.
        Assert.Equal(new[] { AdRequest.TestDeviceSimulator, "0123456789ABCDEF0123456789ABCDEF" }, request.TestDevices);
        Assert.Equal(new[] { "puzzle" }, request.Keywords);
        Assert.Equal(new DateTime(2000, 1, 31), request.Birthday);
        Assert.Equal(Gender.Female, request.Gender);
        admob.isTest = false;
        admob.keyword = string.Empty;
        admob.birthDay = string.Empty;
        // With isTest off and empty strings, the lists stay empty and Birthday stays null; the
        // gender is left set and is not checked here.
        request = AdsAdmob.CreateAdRequest();
        Assert.Empty(request.TestDevices);
        Assert.Empty(request.Keywords);
        Assert.Null(request.Birthday);
    }

    [Fact]
    public void NothingIsRequestedOffline()
    {
        StartAds();
        // The device is put offline only after StartAds, so Awake still ran online and only the
        // requests see NotReachable.
        Application.internetReachability = NetworkReachability.NotReachable;
        int loads = 0;
        AdsAdmob.Banner.AdLoaded += (sender, e) => loads++;
        AdsAdmob.Interstitial.AdLoaded += (sender, e) => loads++;
        AdsAdmob.RequestBannerAd();
        AdsAdmob.RequestInterstitial();
        // Both ids are non-empty, so any stub load would raise AdLoaded; a count of 0 means
        // neither request called LoadAd.
        Assert.Equal(0, loads);
    }
}
