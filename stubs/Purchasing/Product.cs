// Stand-in for Unity IAP (billing): a product.
namespace UnityEngine.Purchasing
{
    public class Product
    {
        public ProductDefinition definition { get; private set; }

        internal Product(string id)
        {
            definition = new ProductDefinition(id);
        }
    }
}
