// Stand-in for Unity IAP (billing): the store module.
namespace UnityEngine.Purchasing
{
    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            // A new module on every call; Unity IAP returns one shared instance.
            return new StandardPurchasingModule();
        }
    }
}
