// Stand-in for AdMob (GoogleMobileAds.Api): the reward of a rewarded video.
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }
}
