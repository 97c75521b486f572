// Stand-in for AdMob (GoogleMobileAds.Api): an interstitial that loads at once and closes as soon as it opens.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad { add { } remove { } }
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication { add { } remove { } }

        private bool m_loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            m_loaded = true;
            AdEvents.Raise(this, OnAdLoaded);
        }

        public bool IsLoaded()
        {
            return m_loaded;
        }

        public void Show()
        {
            if (!m_loaded)
            {
                return;
            }
            m_loaded = false;
            AdEvents.Raise(this, OnAdOpening);
            AdEvents.Raise(this, OnAdClosed);
        }

        public void Destroy()
        {
            m_loaded = false;
        }
    }
}
