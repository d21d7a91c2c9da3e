using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Loads an AdMob interstitial when it wakes; UnlockLevels shows it through instance when Unity Ads
/// has no ad ready.
/// </summary>
public class Adds : MonoBehaviour {
    public static Adds instance;
    InterstitialAd interstitial;

    void Awake () {
        instance = this;
        interstitial = new InterstitialAd(string.Empty);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowAdmobInterstitialAd () {
        if (interstitial.IsLoaded())
            interstitial.Show();
    }
}
