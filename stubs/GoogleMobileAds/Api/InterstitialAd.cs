// Stand-in for AdMob (GoogleMobileAds.Api): an interstitial that loads at once and stays on screen until the frame loop's next tick, when it closes, unless it is destroyed before.
using System;
using System.Collections.Generic;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private static readonly List<InterstitialAd> s_onScreen = new List<InterstitialAd>();

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad { add { } remove { } }
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication { add { } remove { } }

        private readonly string m_adUnitId;
        private bool m_loaded;

        static InterstitialAd()
        {
            EngineHost.Ticked += CloseAll;
            EngineHost.Cleared += s_onScreen.Clear;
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
            s_onScreen.Add(this);
        }

        public void Destroy()
        {
            m_loaded = false;
            s_onScreen.Remove(this);
        }

        private static void CloseAll()
        {
            foreach (InterstitialAd ad in s_onScreen.ToArray())
            {
                s_onScreen.Remove(ad);
                AdEvents.Raise(ad, ad.OnAdClosed);
            }
        }
    }
}
