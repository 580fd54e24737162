// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that initialises its listener and
// answers every purchase unpaid, printing that it refused. It has no way to pay.
using Stubs;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { NoProductsAvailable }

    public class ProductDefinition
    {
        public string id { get; }
        public ProductDefinition(string id) { this.id = id; }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public Product(string id) { definition = new ProductDefinition(id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        public PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IExtensionProvider { }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type) => this;
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Device.Print("store initialised");
            // The listener is told the store is initialised inside this call, with null
            // extensions, whatever products the builder holds.
            listener.OnInitialized(new Store(listener), null);
        }

        class Store : IStoreController
        {
            readonly IStoreListener listener;
            public Store(IStoreListener listener) { this.listener = listener; }

            /// <summary>
            /// Every purchase fails with PaymentDeclined and ProcessPurchase is never called,
            /// unlike Unity IAP, which opens the store's payment flow.
            /// </summary>
            public void InitiatePurchase(string productId)
            {
                Device.Print("store refused purchase " + productId);
                listener.OnPurchaseFailed(new Product(productId), PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
