using UnityEngine;

using GoogleMobileAds;
using GoogleMobileAds.Api;

/// <summary>
/// Loads and shows AdMob interstitials, requesting a fresh one after each close.
/// </summary>
public class AdmobManager : MonoBehaviour
{
    public static AdmobManager mInstance;

    InterstitialAd interstitial;

    /// <summary>
    /// Can be cleared at runtime to suppress interstitials without touching stored settings.
    /// </summary>
    public bool canShowAD = true;

    private void Awake()
    {
        mInstance = this;
    }

    private void Start()
    {
        //Get your AppID from the AdMob Dashboard
        string appId = "ca-app-pub-0000000000000000~0000000000";

        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(appId);

        // Request Interstitial on Start.
        RequestInterstitial();
    }

    private AdRequest CreateAdRequest()
    {
        // The request targets test devices and fixed demographic extras; changes here affect every
        // interstitial request.
        return new AdRequest.Builder().AddTestDevice(AdRequest.TestDeviceSimulator).AddTestDevice("0123456789ABCDEF0123456789ABCDEF").AddKeyword("game").SetGender(Gender.Male).SetBirthday(new System.DateTime(1985, 1, 1)).TagForChildDirectedTreatment(false).AddExtra("color_bg", "9B30FF").Build();
    }

    /// <summary>
    /// Replaces any existing interstitial so only one instance holds handlers at a time.
    /// </summary>
    public void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";

        // Clean up interstitial before using it
        if (this.interstitial != null)
        {
            this.interstitial.Destroy();
        }

        this.interstitial = new InterstitialAd(adUnitId);

        // Called when an ad request has successfully loaded.
        this.interstitial.OnAdLoaded += HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        this.interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        // Called when an ad is shown.
        this.interstitial.OnAdOpening += HandleInterstitialOpened;
        // Called when the ad is closed.
        this.interstitial.OnAdClosed += HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        this.interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        // Load the interstitial with the request.
        this.interstitial.LoadAd(this.CreateAdRequest());
    }

    public void ShowInterstitial()
    {
        if (!canShowAD)
            return;

        // A stored "NoAds" of exactly "true" suppresses ads; any other value shows them.
        if(PlayerPrefs.GetString("NoAds", "false") == "true")
        {
            return;
        }

        // Assumes Start already created the interstitial; calling before that would throw.
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
        else
        {
            print("Interstitial is not ready yet");
        }
    }

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
        print("HandleInterstitialLoaded event received");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, System.EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        print("HandleInterstitialClosed event received");

        // A closed interstitial cannot be shown again, so a new one is requested straight away.
        this.interstitial.Destroy();
        this.RequestInterstitial();
    }

    public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }

    #endregion
}
