// Ad service stand-in for AdColony: an interstitial request is logged with its zone; nothing is shown.
using UnityEngine;

namespace AdColony
{
    public class AdOptions
    {
        public bool ShowPrePopup;
        public bool ShowPostPopup;
    }

    public static class Ads
    {
        public static void RequestInterstitialAd(string zoneId, AdOptions adOptions) => Debug.Log("Ad asked for zone " + zoneId);
    }
}
