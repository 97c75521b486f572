// Stand-in for Unity IAP (billing): answers unpaid; only a test's own TestStore call approves.
using System;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Initialize ignores the builder and calls OnInitialized at once with a test store, unlike
    /// Unity IAP, which answers only after reaching the real store.
    /// </summary>
    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store(listener);
            listener.OnInitialized(store, store);
        }

        private class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            private readonly IStoreListener m_listener;

            public Store(IStoreListener listener)
            {
                m_listener = listener;
            }

            public void InitiatePurchase(string productId)
            {
                Product product = new Product(productId);
                if (TestStore.ApprovePurchases)
                {
                    m_listener.ProcessPurchase(new PurchaseEventArgs(product));
                }
                else
                {
                    m_listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
                }
            }

            public T GetExtension<T>()
            {
                return (T)(object)this;
            }

            public void RestoreTransactions(Action<bool> callback)
            {
                foreach (string id in TestStore.Owned.ToArray())
                {
                    m_listener.ProcessPurchase(new PurchaseEventArgs(new Product(id)));
                }
                callback(true);
            }
        }
    }
}
