// Does the engine's part, as a scene would: the ads object gets its inspector values while inactive,
// is set active so that Awake runs, and then a game script calls the static API.
using GoogleMobileAds.Api;
using UnityEngine;

GameObject ads = new GameObject();
ads.SetActive(false);
AdsAdmob admob = ads.AddComponent<AdsAdmob>();
admob.bannerUnitId = new BannerUnitId { android = "example-banner-unit" };
admob.interstitialUnitId = new InterstitialUnitId { android = "example-interstitial-unit" };
admob.adsSize = AdsSize.Banner;
admob.verticalPosition = AdVerticalPosition.BOTTOM;
admob.horizontalPosition = AdHorizontalPosition.CENTER;
admob.keyword = "game";
admob.gender = Gender.Unknown;
ads.SetActive(true);

AdsAdmob.RequestBannerAd();
AdsAdmob.ShowBannerAd();
AdsAdmob.RequestInterstitial(true);
AdsAdmob.DestroyBanner();
