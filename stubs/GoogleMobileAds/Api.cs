// Stand-in for Google Mobile Ads (AdMob, GoogleMobileAds.Api), an ad service, not rebuilt: no ad is ever
// loaded here. LoadAd raises OnAdFailedToLoad with a message and IsLoaded() stays false.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdSize { SmartBanner }
    public enum AdPosition { Top }
    public enum Gender { Male }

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
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            /// <summary>
            /// Build returns an empty request, so every Builder setting is dropped, whereas the SDK
            /// carries them in the request.
            /// </summary>
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class Ad
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        protected readonly string adUnitId;
        protected Ad(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            // The failure is raised at once inside LoadAd, whereas the SDK raises its load events
            // later.
            if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill: no ad service here (" + adUnitId + ")" });
        }

        public bool IsLoaded() { return false; }
        public void Show() { }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) { }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base(adUnitId) { }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        RewardBasedVideoAd() : base("") { }
        public void LoadAd(AdRequest request, string adUnitId) { LoadAd(request); }
    }
}
