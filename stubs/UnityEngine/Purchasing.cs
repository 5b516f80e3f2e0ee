// Stand-in for the Unity IAP store API (UnityEngine.Purchasing): an in-memory store that answers every purchase
// unpaid (PaymentDeclined); only a test setting StoreStandIn.pays itself makes it pay.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { }   // initializing never fails here

    /// <summary>Test control: whether purchases are paid. False by default; reset by EngineHost.ResetWorld.</summary>
    public static class StoreStandIn
    {
        public static bool pays;

        static StoreStandIn() { EngineHost.Resetting += () => pays = false; }
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
        public string id { get; private set; }
        public ProductType type { get; private set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition) { this.definition = definition; }
        public ProductDefinition definition { get; private set; }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs() { }
        public Product purchasedProduct { get; internal set; }
    }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class StandardPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
        public static StandardPurchasingModule Instance() { return instance; }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var controller = new Store(listener, builder.definitions.Select(d => new Product(d)).ToList());
            Debug.Log("Store: initialized with " + string.Join(", ", builder.definitions.Select(d => d.id + " (" + d.type + ")")));
            // Calls OnInitialized before Initialize returns, whereas Unity's store answers later,
            // after it fetches its product catalogue.
            listener.OnInitialized(controller, new Extensions());
        }

        sealed class Extensions : IExtensionProvider { }

        sealed class Store : IStoreController
        {
            readonly IStoreListener listener;
            readonly List<Product> products;

            public Store(IStoreListener listener, List<Product> products) { this.listener = listener; this.products = products; }

            public void InitiatePurchase(string productId)
            {
                // An id that is not in the configuration throws here, because First finds nothing,
                // whereas Unity calls OnPurchaseFailed with ProductUnavailable.
                Product product = products.First(p => p.definition.id == productId);
                if (StoreStandIn.pays)
                {
                    Debug.Log("Store: purchase of " + product.definition.id + " paid");
                    listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                }
                else
                {
                    Debug.Log("Store: purchase of " + product.definition.id + " declined (unpaid)");
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
            }
        }
    }
}
