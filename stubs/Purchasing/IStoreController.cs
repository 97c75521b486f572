// Stand-in for Unity IAP (billing): starts purchases.
namespace UnityEngine.Purchasing
{
    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }
}
