// Stand-in for Unity IAP (billing): why initialization failed (it never does here).
namespace UnityEngine.Purchasing
{
    public enum InitializationFailureReason
    {
    }
}
