// Stand-in for AdMob (GoogleMobileAds.Api): why an ad failed to load (never raised here).
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
    }
}
