/*
 * Keeps one persistent ad manager that starts Unity Ads, caches a Chartboost interstitial and
 * loads an AdMob banner and interstitial, then rotates between these networks on each ShowAds
 * call. The first instance to wake becomes the static Ads reference and survives scene loads,
 * while later copies destroy their game object. The static AD_COUNTER picks the next network.
 */
using UnityEngine;
using ChartboostSDK;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class Kaizen : MonoBehaviour {

    public static Kaizen Ads;
    public string unityGameID;
    public string bannerID;
    public string intertitalID;

    static public int AD_COUNTER = 1;

    BannerView bannerView;
    InterstitialAd interstitial;

    void Awake()
    {
        if (!Ads)
        {
            Ads = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(transform.gameObject);
    }
    // Use this for initialization
    void Start () {

        CashChartboostAd();
        UnityAd();
        RequestBanner();
        RequestInterstitial();

    }

    void adMediation()
    {
        // Cycles 1, 2, 3 and back to 1 for Unity, AdMob and Chartboost; for example, three ShowAds
        // calls starting at 1 show each network once and leave the counter at 1.
        switch (AD_COUNTER)
        {
            case 1:
                showUnityAd();
                AD_COUNTER++;
                break;

            case 2:
                // If the AdMob interstitial has not loaded, a new one is requested and nothing is
                // shown, but the counter still advances.
                if (interstitial.IsLoaded())
                {
                    interstitial.Show();
                }
                else { RequestInterstitial(); }                  
                     AD_COUNTER++;
                break;

            case 3:
                ShowChartBoostAd();
                AD_COUNTER = 1;
                break;
        }
    }

    void UnityAd()
    {
        Advertisement.Initialize(unityGameID);
    }

    void CashChartboostAd()
    {
        Chartboost.cacheInterstitial(CBLocation.Default);
        Debug.Log("Cashing ChartBost Ad now");
    }
    public void showUnityAd()
    {
        // Show is skipped until initialization has completed.
        if (Advertisement.isInitialized)
        {
            Advertisement.Show();
        }
    }
    public void ShowChartBoostAd()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }

    void RequestBanner()
    {
        bannerView = new BannerView(bannerID, AdSize.SmartBanner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);

    }

    public void RequestInterstitial()
    {
        interstitial = new InterstitialAd(intertitalID);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

    }

    public void showBannerNow()
    {
        bannerView.Show();
    }

    // this will be accesable  in the diffferent scripts
    public void ShowAds()
    {
        adMediation();
    }
}
