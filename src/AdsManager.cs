/*
 * Shares one Instance whose methods show an ad through Unity Ads or through Heyzap's
 * interstitials.
 */
using Heyzap;
using UnityEngine.Advertisements;

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();

    public void ShowUnityAdd()
    {
        Advertisement.Show();
    }

    public void ShowHeyzappadd()
    {
        HZInterstitialAd.Show();
    }
}
