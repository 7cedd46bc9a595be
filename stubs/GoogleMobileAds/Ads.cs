// Stand-in for the mobile ads plug-in (namespace GoogleMobileAds.Api), with only the members that
// AdmobControl and AdmobControl1 call. No network: an ad is ready as soon as it is loaded, and
// showing, hiding or destroying one prints a line to the engine stand-in's log.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public enum Gender { Unknown, Male, Female }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    // A banner shows once loaded.
    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public void LoadAd(AdRequest request) { Engine.log("ad: banner shown"); }
        public void Hide() { Engine.log("ad: banner hidden"); }
        public void Destroy() { Engine.log("ad: banner destroyed"); }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        public void Show() { Engine.log("ad: interstitial shown"); }
        public void Destroy() { loaded = false; Engine.log("ad: interstitial destroyed"); }
    }
}
