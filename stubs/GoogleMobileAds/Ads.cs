// Stand-in for the Google Mobile Ads SDK: there is no ad network here, so an ad is loaded as soon
// as it is requested, and showing or hiding one prints what the player would see.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class BannerView
    {
        readonly AdPosition position;

        /// <summary>Whether a banner is on screen (not the SDK's: the start's screen command reads it).</summary>
        public static bool Showing { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }
        public void LoadAd(AdRequest request) => Debug.Log("banner ad loaded");

        public void Show()
        {
            Showing = true;
            Debug.Log("banner ad shown at " + position);
        }

        public void Hide()
        {
            Showing = false;
            Debug.Log("banner ad hidden");
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId) { }
        public bool IsLoaded() => loaded;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("interstitial ad loaded");
        }

        public void Show()
        {
            loaded = false;
            Debug.Log("interstitial ad shown");
        }
    }
}
