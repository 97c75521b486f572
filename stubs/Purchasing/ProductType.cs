// Stand-in for Unity IAP (billing): product kinds.
namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        NonConsumable
    }
}
