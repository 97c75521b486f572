// Stand-in for Unity IAP (billing), test side only: only tests call this to approve purchases or own products.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class TestStore
    {
        public static bool ApprovePurchases;
        internal static readonly List<string> Owned = new List<string>();

        static TestStore()
        {
            EngineHost.Cleared += () =>
            {
                ApprovePurchases = false;
                Owned.Clear();
            };
        }

        public static void Own(string productId)
        {
            if (!Owned.Contains(productId))
            {
                Owned.Add(productId);
            }
        }
    }
}
