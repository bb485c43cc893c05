// Stand-in for the ads plugin (not the plugin's code): there is no ad service here, so an
// interstitial is "shown" by printing one line.
using System;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            Console.WriteLine("Interstitial ad of unit " + adUnitId + " shows now.");
            loaded = false;
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class CustomNativeTemplateAd { }
}
