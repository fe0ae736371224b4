// Stand-in for the ad networks behind the Google Mobile Ads client interfaces: no network. An ad
// loads at once; showing and hiding is recorded for the host; a shown interstitial (or rewarded
// video) opens and then closes, watched to its end.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds
{
    public class AdNetworkStandIn : IBannerClient, INativeExpressAdClient, IInterstitialClient
    {
        string ad_unit;
        string place = "";
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { create(adUnitId, position.ToString()); }
        public void CreateBannerView(string adUnitId, AdSize adSize, int x, int y) { create(adUnitId, x + "," + y); }
        public void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) { create(adUnitId, position.ToString()); }
        public void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y) { create(adUnitId, x + "," + y); }
        public void CreateInterstitialAd(string adUnitId) { create(adUnitId, ""); }

        void create(string adUnitId, string position)
        {
            ad_unit = adUnitId;
            place = position;
            loaded = false;
        }

        public void LoadAd(AdRequest request)
        {
            // Loading succeeds at once and raises OnAdLoaded during the call, and OnAdFailedToLoad
            // is never raised. The real client loads over the network and reports the result
            // later.
            loaded = true;
            if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void ShowBannerView() { Engine.record("ad shown: " + ad_unit + " at " + place); }
        public void HideBannerView() { Engine.record("ad hidden" + (ad_unit == null ? "" : ": " + ad_unit)); }
        public void DestroyBannerView() { loaded = false; }
        public void ShowNativeExpressAdView() { ShowBannerView(); }
        public void HideNativeExpressAdView() { HideBannerView(); }
        public void DestroyNativeExpressAdView() { loaded = false; }

        public void ShowInterstitial()
        {
            if (!loaded) return;
            loaded = false;
            Engine.record("ad shown: " + ad_unit);
            if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
            // OnAdClosed fires inside ShowInterstitial, right after OnAdOpening. With the real
            // plugin it comes later, when the user dismisses the ad.
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }

        public void DestroyInterstitial() { loaded = false; }
    }
}

namespace GoogleMobileAds
{
    /// <summary>Hands out the ad clients, as the plugin's factory does; here each is the stand-in.</summary>
    public static class GoogleMobileAdsClientFactory
    {
        public static IBannerClient BuildBannerClient() { return new AdNetworkStandIn(); }
        public static INativeExpressAdClient BuildNativeExpressClient() { return new AdNetworkStandIn(); }
        public static IInterstitialClient BuildInterstitialClient() { return new AdNetworkStandIn(); }
    }
}
