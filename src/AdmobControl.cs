using UnityEngine;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// Requests a banner in the action and main menu scenes and an interstitial in every other scene.
/// Each scene gets its own instance.
/// </summary>
public class AdmobControl : MonoBehaviour
{
    public BannerView bannerView;
    public InterstitialAd interstitial;

    bool isAdShown;
    // Use this for initialization
    void Start()
    {
        // The scene is picked by name, so renaming either scene moves it to the interstitial
        // branch.
        if (Application.loadedLevelName == "ActionPhaseScene" ||
            Application.loadedLevelName == "MainMenuScene")
        {
            
             RequestBanner();
            
        }
        else
        {
            RequestInterstitial();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    // The ads made for this scene are released when it is left, so they do not pile up.
    void OnDestroy()
    {
        if (bannerView != null)
            bannerView.Destroy();
        if (interstitial != null)
            interstitial.Destroy();
    }

    public void requesfull()
    {
        RequestInterstitial();
    }

    public void hideBaner()
    {
        // Only valid in scenes where Start requested a banner, because bannerView is only set in
        // RequestBanner.
        bannerView.Hide();
    }

    public void showBannerFull()
    {
        // If the interstitial has not loaded yet, nothing is shown and no new request is made.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        // Create a smart banner at the top of the screen.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
        // Load a banner ad.
        bannerView.LoadAd(createAdRequest());
    }

    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Create an interstitial.
        interstitial = new InterstitialAd(adUnitId);
        // Load an interstitial ad.
        interstitial.LoadAd(createAdRequest());
    }

    // Returns an ad request with custom ad targeting.
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
            .AddTestDevice("SIMULATOR")
            .AddTestDevice("YOUR_TEST_DEVICE_ID")
            .AddKeyword("game")
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1985, 1, 1))
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "9B30FF")
            .Build();
    }

    // Shows the interstitial if it has loaded.

    private void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
