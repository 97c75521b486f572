/*
 * On Start, builds a Unity IAP configuration with two non-consumable products and initializes
 * Unity Purchasing with itself as the listener. OnInitialized stores the controller and extension
 * provider; until then, buying and restoring only log. Purchases and failures are passed by
 * product id to GameUtilCallbackManager, whose returned result tells Unity IAP whether the
 * purchase is finished.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using ValneRix.Tools;

/// <summary>
/// Registers the shop's products with Unity IAP, buys and restores them; GameUtilCallbackManager
/// decides what a purchase gives.
/// </summary>
public class UnityIAPManager : PersistentSingleton<UnityIAPManager>, IStoreListener
{
    private const string REMOVE_ADS = "remove_ads";
    private const string UNLIMITED_ENERGY = "unlimited_energy";

    private IStoreController storeController;
    private IExtensionProvider storeExtensionProvider;

    protected void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(REMOVE_ADS, ProductType.NonConsumable);
        builder.AddProduct(UNLIMITED_ENERGY, ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    public void BuyProductID(string productId)
    {
        // Still null when initialization failed or has not yet completed.
        if (storeController == null)
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
            return;
        }

        storeController.InitiatePurchase(productId);
    }

    public void RestorePurchases()
    {
        if (storeExtensionProvider == null)
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restored purchases come back through ProcessPurchase like new ones; this callback only
        // logs whether the restore succeeded.
        storeExtensionProvider.GetExtension<IAppleExtensions>().RestoreTransactions(result =>
        {
            Debug.Log("RestorePurchases result: " + result);
        });
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
        storeExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("UnityIAP OnInitializeFailed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A Pending result makes Unity IAP keep the purchase and deliver it again later, while
        // Complete finishes it.
        return PersistentSingleton<GameUtilCallbackManager>.Instance.OnProcessUnityIAP(args.purchasedProduct.definition.id);
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("UnityIAP OnPurchaseFailed: " + product.definition.id + " " + failureReason);
        PersistentSingleton<GameUtilCallbackManager>.Instance.OnUnityIAPFailed(product.definition.id);
    }
}
