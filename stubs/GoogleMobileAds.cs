// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), an ad service: an interstitial loads at
// once, and Show prints it and closes it as the user would.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            Console.WriteLine("Mobile Ads initialized for " + appId);
        }
    }

    public enum Gender
    {
        Unknown,
        Male,
        Female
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

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) { return this; }

            public Builder AddExtra(string key, string value) { return this; }

            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class InterstitialAd
    {
        string mAdUnitId;
        bool mLoaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId)
        {
            mAdUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            // Loading succeeds at once and raises OnAdLoaded inside this call, never
            // OnAdFailedToLoad, and the request is ignored. The real plug-in loads over the
            // network and raises these events later.
            mLoaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return mLoaded;
        }

        public void Show()
        {
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Console.WriteLine("Interstitial ad " + mAdUnitId + " shown and closed");
            mLoaded = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            mLoaded = false;
        }
    }
}
