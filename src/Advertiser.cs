/*
 * Bundles one ad network's ICustomAds implementation with its mediation settings and the list of
 * per-platform settings.
 */
using System.Collections.Generic;
using GleyMobileAds;
using UnityEngine;


    public class Advertiser
    {
        public ICustomAds advertiserScript;
        public SupportedAdvertisers advertiser;
        public MediationSettings mediationSettings;
        public List<PlatformSettings> platformSettings;
        
        public Advertiser(ICustomAds advertiserScript,MediationSettings mediationSettings, List<PlatformSettings> platformSettings)
        {
            this.advertiserScript = advertiserScript;
            this.mediationSettings = mediationSettings;
            this.platformSettings = platformSettings;
            // The advertiser is taken from the mediation settings, not passed separately, so the
            // two cannot disagree.
            advertiser = mediationSettings.advertiser;
        }
    }
