// Stand-ins for the ad SDKs that src/kaizen.cs calls: Unity Ads, Chartboost and Google Mobile Ads.
// Ad services are not rebuilt: each call prints one line naming the network and what it was asked to do.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized;

        public static void Initialize(string gameId)
        {
            // isInitialized turns true at once here; the Unity Ads SDK sets it only after its
            // asynchronous initialization completes.
            isInitialized = true;
            Console.WriteLine("Unity Ads: initialize " + gameId);
        }

        public static void Show() => Console.WriteLine("Unity Ads: show");
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public static readonly CBLocation Default = new CBLocation("Default");
        public override string ToString() => name;
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) => Console.WriteLine("Chartboost: cache interstitial " + location);
        public static void showInterstitial(CBLocation location) => Console.WriteLine("Chartboost: show interstitial " + location);
    }
}

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) => Console.WriteLine("Google Mobile Ads: load banner " + adUnitId);
        public void Show() => Console.WriteLine("Google Mobile Ads: show banner " + adUnitId);
    }

    /// <summary>Loaded after LoadAd; spent once shown.</summary>
    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            // The stub marks the ad loaded at once, where Google Mobile Ads loads asynchronously.
            loaded = true;
            Console.WriteLine("Google Mobile Ads: load interstitial " + adUnitId);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            Console.WriteLine("Google Mobile Ads: show interstitial " + adUnitId);
        }
    }
}
