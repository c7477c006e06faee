// Stand-in for the GleyMobileAds mediation plug-in: its settings types and one plain offline network.
// There is no ad server: the offline network records and logs each request it is asked to show.
using System.Collections.Generic;
using UnityEngine;

namespace GleyMobileAds
{
    public enum SupportedAdvertisers { Admob, Chartboost }

    public interface ICustomAds
    {
        void ShowInterstitial();
    }

    public class MediationSettings
    {
        public SupportedAdvertisers advertiser;
        public MediationSettings(SupportedAdvertisers advertiser) { this.advertiser = advertiser; }
    }

    public class PlatformSettings { }

    /// <summary>An ad network that works offline: it records each interstitial asked of it.</summary>
    public class OfflineAds : ICustomAds
    {
        public int interstitialsShown;

        public void ShowInterstitial()
        {
            interstitialsShown++;
            Debug.Log("Offline ads: interstitial requested");
        }
    }
}
