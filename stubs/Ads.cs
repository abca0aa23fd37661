// Stand-ins for the ad networks (Unity Ads, Chartboost, AdMob, AppTracker, Heyzap) and the studio's ad
// settings: they reach no network, no ad is ever ready, and each call prints one line that names it.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>
        /// Always false in this stub, whereas the Unity Ads call reports whether an ad has loaded
        /// and can be shown.
        /// </summary>
        public static bool isReady()
        {
            Console.WriteLine("[ad stand-in] Advertisement.isReady: no network, not ready");
            return false;
        }

        public static void Show() { Console.WriteLine("[ad stand-in] Advertisement.Show: no network"); }
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location) { Console.WriteLine("[ad stand-in] Chartboost.showInterstitial: no network"); }
    }
}

public static class AdMob
{
    public static void showInterstitial() { Console.WriteLine("[ad stand-in] AdMob.showInterstitial: no network"); }
    public static void StartAdMob() { Console.WriteLine("[ad stand-in] AdMob.StartAdMob: no network"); }
    public static void StopAdMob() { Console.WriteLine("[ad stand-in] AdMob.StopAdMob: no network"); }
}

public static class AppTrackerAndroid
{
    public static void loadModule(string module) { Console.WriteLine("[ad stand-in] AppTrackerAndroid.loadModule " + module + ": no network"); }
}

public static class HZInterstitialAd
{
    public static void show(string tag) { Console.WriteLine("[ad stand-in] HZInterstitialAd.show " + tag + ": no network"); }
}

public static class AdNetworkID_Android
{
    public const string MORE_APPS_URL = "http://studio.example/more-apps.html";
    public const string Rate_US_URL = "http://studio.example/rate.html";

    public static void LoadAdNetworks() { Console.WriteLine("[ad stand-in] AdNetworkID_Android.LoadAdNetworks: no network"); }
}
