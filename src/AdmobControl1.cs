using UnityEngine;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// Drives the loading screen. After 7 seconds it shows the interstitial once, if it has loaded.
/// After 8 seconds it loads the main menu whether or not an ad appeared.
/// </summary>
public class AdmobControl1 : MonoBehaviour
{
    public BannerView bannerView;
    public InterstitialAd interstitial;

    bool isAdShown;
    float time;
    // Use this for initialization
    void Start()
    {
        time = 0;
        // The interstitial is only requested in loading111. In any other scene it stays null,
        // which the null check in Update allows for.
        if (Application.loadedLevelName == "loading111")
        {
            RequestInterstitial();
        }
    }

    // Update is called once per frame
    void Update()
    {
       
        time += Time.deltaTime;
        if (time > 7)
        {
            // isAdShown limits the ad to one showing, since Update keeps running until the level
            // changes.
            if (!isAdShown && interstitial != null && interstitial.IsLoaded())
            {
                interstitial.Show();
                isAdShown = true;
                // Find only sees active objects, so loading-screen must still be active at this
                // point.
                GameObject.Find("loading-screen").SetActive(false);
            }
        }

        if (time > 8)
        {
            // This runs every frame after 8 seconds until the new scene replaces this one.
            Application.LoadLevel("MainMenuScene");
        }
        
    }

    public void hideBaner()
    {
        bannerView.Hide();
    }

    public void showBannerFull()
    {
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
