// Stand-in for AdMob (GoogleMobileAds.Api): an interstitial that loads at once and stays on screen until the frame loop's next tick, when it closes, unless it is destroyed before.
using System;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private static InterstitialAd s_onScreen;

        public event EventHandler<EventArgs> OnAdLoaded;
        /// <summary>
        /// Handlers added to this event and to OnAdLeavingApplication are dropped, unlike AdMob,
        /// which raises them on a failed load or on leaving the app.
        /// </summary>
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad { add { } remove { } }
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication { add { } remove { } }

        private readonly string m_adUnitId;
        private bool m_loaded;

        static InterstitialAd()
        {
            EngineHost.Ticked += CloseOnScreen;
            EngineHost.Cleared += () => s_onScreen = null;
        }

        public InterstitialAd(string adUnitId)
        {
            m_adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("InterstitialAd.LoadAd " + m_adUnitId);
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
            s_onScreen = this;
        }

        public void Destroy()
        {
            m_loaded = false;
            if (s_onScreen == this)
            {
                s_onScreen = null;
            }
        }

        private static void CloseOnScreen()
        {
            InterstitialAd ad = s_onScreen;
            s_onScreen = null;
            if (ad != null)
            {
                AdEvents.Raise(ad, ad.OnAdClosed);
            }
        }
    }
}
