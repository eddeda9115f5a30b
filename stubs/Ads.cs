// Plain stand-ins of the three ad services the level menu asks: Unity Ads, AdMob and Chartboost. They can't
// run offline, so no ad is ever loaded or ready; each call logs the network and the call it stands for.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => false;
        public static void Show() => Debug.Log("Unity Ads: Show");
    }
}

namespace GoogleMobileAds.Api
{
    // The AdMob component the scenes carry on the object tagged "Admob".
    public class AdmobAds : MonoBehaviour
    {
        public bool IsInterstitialAvailable() => false;
        public void ShowInterstitial() => Debug.Log("AdMob: ShowInterstitial");
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public readonly string name;
        CBLocation(string name) => this.name = name;
        public static CBLocation locationFromName(string name) => new CBLocation(name);
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) => Debug.Log("Chartboost: cacheInterstitial " + location.name);
        public static void showInterstitial(CBLocation location) => Debug.Log("Chartboost: showInterstitial " + location.name);
    }
}
