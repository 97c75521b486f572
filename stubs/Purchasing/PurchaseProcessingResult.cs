// Stand-in for Unity IAP (billing): answer of ProcessPurchase.
namespace UnityEngine.Purchasing
{
    public enum PurchaseProcessingResult
    {
        Complete
    }
}
