// Stand-in for GoogleMobileAds.Api (the AdMob ad service), which can't be had here: there is no ad
// network, so every load fails on the next frame with "No fill", nothing is loaded and Show does
// nothing. Only a test's own call (MobileAds.SetFillForTest) makes loads fill.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        internal static bool fill;
        public static readonly List<string> requests = new List<string>();
        public static void Initialize(string appId) { Debug.Log("MobileAds initialized for " + appId); }
        public static void SetFillForTest(bool filled) { fill = filled; }
        internal static void Reset() { fill = false; requests.Clear(); }
    }

    public enum Gender { Unknown, Male, Female }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";
        public class Builder
        {
            /// <summary>
            /// Each builder call ignores its argument and returns the same builder, so the built
            /// request carries no test device, keyword, gender, birthday or extra, unlike the real
            /// AdRequest.Builder, which records them.
            /// </summary>
            public Builder AddTestDevice(string id) { return this; }
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { public string Message { get; set; } }
    public class Reward : EventArgs { public string Type { get; set; } public double Amount { get; set; } }
    public class AdSize { public static readonly AdSize Banner = new AdSize(); }
    public enum AdPosition { Top, Bottom }

    /// <summary>One ad unit: a load answers on the next frame, failing unless a test set fill.</summary>
    public class Ad
    {
        readonly string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        internal Ad(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            MobileAds.requests.Add(adUnitId);
            EngineHost.Later(() =>
            {
                loaded = MobileAds.fill;
                if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
                else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
            });
        }
        public bool IsLoaded() { return loaded; }
        public virtual void Show()
        {
            if (!loaded) return;
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Shown();
            // A loaded ad opens and closes within this one call, whereas real ads close only when
            // the user dismisses them.
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
        internal virtual void Shown() { }
        /// <summary>
        /// Hide and Destroy do nothing here, whereas in the real SDK Hide hides a banner and
        /// Destroy releases the ad.
        /// </summary>
        public void Hide() { }
        public void Destroy() { }
    }

    public class BannerView : Ad { public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId) { } }
    public class InterstitialAd : Ad { public InterstitialAd(string adUnitId) : base(adUnitId) { } }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd();
        Video video = new Video(null);
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        class Video : Ad
        {
            internal Action shown;
            public Video(string id) : base(id) { }
            internal override void Shown() { shown(); }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            video = new Video(adUnitId);
            video.OnAdLoaded += (s, e) => OnAdLoaded?.Invoke(this, e);
            video.OnAdFailedToLoad += (s, e) => OnAdFailedToLoad?.Invoke(this, e);
            video.OnAdOpening += (s, e) => OnAdOpening?.Invoke(this, e);
            video.OnAdClosed += (s, e) => OnAdClosed?.Invoke(this, e);
            video.shown = () =>
            {
                OnAdStarted?.Invoke(this, EventArgs.Empty);
                // The reward is always one coin here, whereas the real reward's type and amount
                // come from the ad unit's settings.
                OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
            };
            video.LoadAd(request);
        }
        public bool IsLoaded() { return video.IsLoaded(); }
        public void Show() { video.Show(); }
    }
}
