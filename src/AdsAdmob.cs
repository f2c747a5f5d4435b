using UnityEngine;
#if _USE_GOOGLE_ADS
using GoogleMobileAds.Api;

public class AdsAdmob : MonoBehaviour
{
    /// <summary>
    /// The id of your banner ads, separate for platforms
    /// </summary>
    public  BannerUnitId bannerUnitId;
    /// <summary>
    /// The id of your interstitial ads, separate for platforms
    /// </summary>
    public InterstitialUnitId interstitialUnitId;
    /// <summary>
    /// If it's your test ads, the ads will be test ads
    /// However if you set this field false, then it's real ads.
    /// </summary>
    public bool isTest = false;
    /// <summary>
    /// The vertical postion of your banner ads.
    /// </summary>
    public AdVerticalPosition verticalPosition = AdVerticalPosition.BOTTOM;
    /// <summary>
    /// The horizontal postion of your banner ads.
    /// </summary>
    public AdHorizontalPosition horizontalPosition = AdHorizontalPosition.CENTER;
    /// <summary>
    /// Timeout for admob ads requests.
    /// </summary>
    public float requestTimeOut = 10f;
    /// <summary>
    /// The keyword of your ads
    /// </summary>
    public string keyword = string.Empty;
    /// <summary>
    /// BOD of the user to show your ads.
    /// Please read Terms of Service 11.1.8, 11.3.3. c.
    /// </summary>
    public string birthDay = string.Empty;
    /// <summary>
    /// Some common banner sizes.
    /// It will be used to define to size of the admob banner ad
    /// </summary>
    public AdsSize adsSize;
    public Gender gender = Gender.Unknown;
    /// <summary>
    /// Interstitial ad instance
    /// </summary>
    private static InterstitialAd _interstitial = null;
    /// <summary>
    /// Your Banner Id, platform distinguished.
    /// </summary>
    public static string BannerId
    {
        get;
        private set;
    }
    /// <summary>
    /// YOur interstitial Id, platform distinguished.
    /// </summary>
    public static string InterstitialId
    {
        get;
        private set;
    }
    /// <summary>
    /// If it's true then the Interstitial ads will be shown immediately
    /// if it is available.
    /// </summary>
    public static bool IsShowIntersNow
    {
        get;  private set;
    }
    public static AdsAdmob Instance
    {
        get; private set;
    }
    private void Awake()
    {
        Instance = this;
        BannerId = Application.platform == RuntimePlatform.IPhonePlayer ? bannerUnitId.ios : bannerUnitId.android;
        InterstitialId = Application.platform == RuntimePlatform.IPhonePlayer ? interstitialUnitId.ios : interstitialUnitId.android;
        DontDestroyOnLoad(gameObject);
    }
    // Real Ad Size
    public AdSize AdRealSize
    {
        get
        {
            AdSize ad = AdSize.SmartBanner;
            switch (adsSize)
            {
                case AdsSize.Banner:
                    ad = AdSize.Banner; break;
                case AdsSize.MediumRectangle:
                    ad = AdSize.MediumRectangle; break;
                case AdsSize.IABBanner:
                    ad = AdSize.IABBanner; break;
                case AdsSize.Leaderboard:
                    ad = AdSize.Leaderboard; break;
            }
            return ad;
        }
    }
    // The banner view for AdMob
    private static BannerView _banner = null;
    public static BannerView Banner
    {
        get
        {
            if (_banner == null)
            {
                _banner = new BannerView(BannerId, Instance.AdRealSize, Instance.verticalPosition, Instance.horizontalPosition);
                AdsBannerHandles.RegisterHander(_banner);
            }
            return _banner;
        }
        set
        {
            _banner = value;
        }
    }
    //=============================== BANNER ======================//
    private static bool _isLoadBanner = false;
    public static void RequestBannerAd()
    {
        if (HasConnection)
        {
            _isLoadBanner = true;
            Banner.LoadAd(CreateAdRequest(true));
        }
    }
    public static void ShowBannerAd()
    {
        Banner.Show();
    }
    public static void HideBannerAd()
    {
        Banner.Hide();
    }
    public static void DestroyBanner()
    {
        if (_isLoadBanner)
        {
            _isLoadBanner = false;
            Banner.Destroy();
            AdsBannerHandles.RemoveHander(_banner);
            Banner = null;
        }
    }
    //=========================================================================//
    public static InterstitialAd Interstitial
    {
        get
        {
            if (_interstitial == null)
            {
                _interstitial = new InterstitialAd(InterstitialId);
                AdsInterstitialHandler.RegisterHander(_interstitial);
            }
            return _interstitial;
        }
        set
        {
            _interstitial = value;
        }
    }
    private static float _timeLoadingInterstitial = 0f;
    public static bool isInterstitialLoading = false;
    public static void RequestInterstitial(bool isShowWhenAvailable = false)
    {
        IsShowIntersNow = isShowWhenAvailable;
        if (Time.realtimeSinceStartup < _timeLoadingInterstitial || isInterstitialLoading 
            || Interstitial.IsLoaded())
        {
            if (isShowWhenAvailable && Interstitial.IsLoaded())
            {
                ShowInterstitial();
            }
            return;
        }
        if (HasConnection)
        {
            isInterstitialLoading = true;
            _timeLoadingInterstitial = Time.realtimeSinceStartup + Instance.requestTimeOut;
            Interstitial.LoadAd(CreateAdRequest(false));
        }
    }
    public static void ShowInterstitial()
    {
        if (Interstitial.IsLoaded())
        {
            _timeLoadingInterstitial = 0f;
            Interstitial.Show();
        }
    }

    public static void DestroyInterstitial()
    {
        if (_interstitial != null)
        {
            _interstitial.Destroy();
            AdsInterstitialHandler.RemoveHander(_interstitial);
            Interstitial = null;
            isInterstitialLoading = false;
        }
    }

    public static AdRequest CreateAdRequest(bool isBanner = true)
    {
        AdRequest.Builder builder = new AdRequest.Builder();
		if(Instance.isTest){
			builder.AddTestDevice(AdRequest.TestDeviceSimulator).AddTestDevice("0123456789ABCDEF0123456789ABCDEF"); // My test devices
		}
        // Add optional keyword
        if (!string.IsNullOrEmpty(Instance.keyword)){
            builder.AddKeyword(Instance.keyword);
        }
        // Add optional birth day
        if (!string.IsNullOrEmpty(Instance.birthDay)){
            builder.SetBirthday(System.DateTime.Parse(Instance.birthDay));
        }
        return  builder.SetGender(Instance.gender).Build();
    }
    // Get Status of Network
    public static bool HasConnection
    {
        get { return Application.internetReachability != NetworkReachability.NotReachable; }
    }

    private void OnApplicationQuit()
    {
    }
}
#endif
