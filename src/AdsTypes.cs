#if _USE_GOOGLE_ADS
/// <summary>
/// The id of your banner ads, set in the inspector for each platform.
/// </summary>
[System.Serializable]
public class BannerUnitId
{
    public string android;
    public string ios;
}
/// <summary>
/// The id of your interstitial ads, set in the inspector for each platform.
/// </summary>
[System.Serializable]
public class InterstitialUnitId
{
    public string android;
    public string ios;
}
/// <summary>
/// Some common banner sizes, mapped to the ad sizes by AdsAdmob.AdRealSize.
/// </summary>
public enum AdsSize
{
    SmartBanner,
    Banner,
    MediumRectangle,
    IABBanner,
    Leaderboard
}
#endif
