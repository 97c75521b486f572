// Stand-in for Unity IAP (billing): the product list (not checked; the store answers unpaid anyway).
namespace UnityEngine.Purchasing
{
    public class ConfigurationBuilder
    {
        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            return this;
        }
    }
}
