using System.Collections.Generic;
using GleyMobileAds;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Lazily created singleton that shows the game's ads: interstitials through the Chartboost and
/// AdMob advertisers, and Unity Ads videos.
/// </summary>
public class AdsHandler
{

    private static AdsHandler instance;

    public Advertiser chartboost, admob;
    public static AdsHandler Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AdsHandler();
            }
            return instance;
        }
    }
    private AdsHandler()
    {
        chartboost = new Advertiser(new OfflineAds(), new MediationSettings(SupportedAdvertisers.Chartboost), new List<PlatformSettings>());
        admob = new Advertiser(new OfflineAds(), new MediationSettings(SupportedAdvertisers.Admob), new List<PlatformSettings>());
    }

    public void ShowChartboost()
    {
        chartboost.advertiserScript.ShowInterstitial();
    }

    public void ShowIntestitialAdmob()
    {
        admob.advertiserScript.ShowInterstitial();
    }

    /// <summary>
    /// Shows a video only when one is ready, as the rewarded ad in SetActiceInSequence does.
    /// </summary>
    public void ShowUnityAd()
    {
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
    }
}
