/*
 * Sets up Unity IAP with one consumable product and reports its purchase. The constructor
 * registers the product and starts initialization with this object as listener. OnInitialized
 * stores the controller that PurchaseProduct uses, so a purchase can start only after that
 * callback. ProcessPurchase records the purchase in PlayerPrefs and raises PurchaseCompleteCall.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using DG.Tweening;

public class MyIAPManager : IStoreListener
{
    public delegate void OnPurchaseCompleteCall(bool purchased);
    public event OnPurchaseCompleteCall PurchaseCompleteCall;
    IStoreController controller;
    IExtensionProvider extensions;
    public MyIAPManager()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct("kids_math_num_sku", ProductType.Consumable);

        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {

    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {

        if (string.Equals(e.purchasedProduct.definition.id, "kids_math_num_sku", System.StringComparison.Ordinal))
        {
            PlayerPrefs.SetString("ProPurchaseFVSL", 
            
            "SomSuccessPri");
            PlayerPrefs.Save();
            // The event is invoked directly, so a handler must be subscribed before any purchase
            // is processed.
            PurchaseCompleteCall.Invoke(true);
        }
        // Returning Complete tells Unity IAP that the purchase is fully handled, so the
        // transaction is finished rather than left pending.
        return PurchaseProcessingResult.Complete;
    }



    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {

    }

    public void PurchaseProduct()
    {
        controller.InitiatePurchase("kids_math_num_sku");
    }
}
