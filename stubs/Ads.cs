// Stand-ins for the ad networks StartApp, Unity Ads and Heyzap: each prints one line naming the ad
// that it shows. No network is reached.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        static bool loaded;

        public static void loadAd() { loaded = true; }

        public static bool onBackPressed(string gameObjectName)
        {
            if (!loaded)
                return false;
            loaded = false;
            Console.WriteLine("StartApp: interstitial ad shown");
            return true;
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() { Console.WriteLine("Unity Ads: video ad shown"); }
    }
}

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public static void Show() { Console.WriteLine("Heyzap: interstitial ad shown"); }
    }
}
