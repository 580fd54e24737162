// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no real ads. A load is
// answered at once through the ad's events and printed, with "child-directed" when the request is
// tagged so; Show prints that the ad was shown, after which it is no longer loaded.
using System;
using System.Collections.Generic;
using Stubs;

namespace GoogleMobileAds.Api
{
    public enum AdSize { SmartBanner }
    public enum AdPosition { Top }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class AdRequest
    {
        bool childDirected;

        public override string ToString() => childDirected ? " child-directed" : "";

        public class Builder
        {
            bool childDirected;
            public Builder AddKeyword(string keyword) => this;
            public Builder TagForChildDirectedTreatment(bool tag) { childDirected = tag; return this; }
            public Builder AddExtra(string key, string value) => this;
            public AdRequest Build() => new AdRequest { childDirected = childDirected };
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public bool IsLoaded() => loaded;

        /// <summary>
        /// The ad loads at once and OnAdLoaded is raised inside this call, unlike the plug-in,
        /// which loads over the network and reports later. OnAdFailedToLoad is never raised here.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Device.Print("ad interstitial loaded " + adUnitId + request);
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Device.Print("ad interstitial shown " + adUnitId);
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) { }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void LoadAd(AdRequest request) => OnAdLoaded?.Invoke(this, EventArgs.Empty);
    }

    public class RewardBasedVideoAd
    {
        bool loaded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
            Device.Print("ad rewarded video loaded " + adUnitId + request);
        }

        public bool IsLoaded() => loaded;

        /// <summary>
        /// Nothing is shown and no reward is given, unlike the plug-in, whose video pays out
        /// through its reward event.
        /// </summary>
        public void Show()
        {
            loaded = false;
            Device.Print("ad rewarded video shown");
        }
    }
}
