// Stand-in for AdMob (GoogleMobileAds.Common): only the namespace is needed here; raises the ads' events.
using System;

namespace GoogleMobileAds.Common
{
    internal static class AdEvents
    {
        internal static void Raise(object sender, EventHandler<EventArgs> handler)
        {
            if (handler != null)
            {
                handler(sender, EventArgs.Empty);
            }
        }
    }
}
