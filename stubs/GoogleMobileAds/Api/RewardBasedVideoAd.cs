// Stand-in for AdMob (GoogleMobileAds.Api): a rewarded video that loads at once and plays through (or is closed early when the host asked so).
using System;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        public static bool closeNextVideoEarly;
        private static RewardBasedVideoAd s_instance;

        public event EventHandler<EventArgs> OnAdLoaded;
        /// <summary>
        /// Handlers added to this event and to OnAdLeavingApplication are dropped, unlike AdMob,
        /// which raises both.
        /// </summary>
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad { add { } remove { } }
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication { add { } remove { } }

        private bool m_loaded;

        static RewardBasedVideoAd()
        {
            EngineHost.Cleared += () =>
            {
                closeNextVideoEarly = false;
                s_instance = null;
            };
        }

        public static RewardBasedVideoAd Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new RewardBasedVideoAd();
                }
                return s_instance;
            }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Debug.Log("RewardBasedVideoAd.LoadAd " + adUnitId);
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
            bool early = closeNextVideoEarly;
            closeNextVideoEarly = false;
            Debug.Log("RewardBasedVideoAd.Show" + (early ? " closed early" : ""));
            AdEvents.Raise(this, OnAdOpening);
            AdEvents.Raise(this, OnAdStarted);
            if (!early && OnAdRewarded != null)
            {
                // The reward here is always type "reward" and amount 1, unlike AdMob, which gives
                // the values set for the ad unit.
                OnAdRewarded(this, new Reward { Type = "reward", Amount = 1 });
            }
            AdEvents.Raise(this, OnAdClosed);
        }
    }
}
