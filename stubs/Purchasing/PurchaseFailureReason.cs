// Stand-in for Unity IAP (billing): why a purchase failed.
namespace UnityEngine.Purchasing
{
    public enum PurchaseFailureReason
    {
        UserCancelled
    }
}
