// Stands in for Unity IAP (UnityEngine.Purchasing): the store knows the builder's products, and
// every purchase a player asks for is declined; only a test's own call completes one.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider { }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
    }

    public class ProductMetadata
    {
        public string localizedPriceString;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
        public bool availableToPurchase, hasReceipt;
    }

    public class ProductCollection
    {
        internal readonly List<Product> list = new List<Product>();

        public Product WithID(string id)
        {
            return list.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition { id = id, storeSpecificId = id });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        static StoreController store;

        // Answers at once with the builder's products, priced $0.99, $1.99, ... in the order added.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            store = new StoreController { listener = listener };
            for (int i = 0; i < builder.products.Count; i++)
            {
                string price = "$" + i + ".99";
                store.products.list.Add(new Product { definition = builder.products[i], metadata = new ProductMetadata { localizedPriceString = price }, availableToPurchase = true });
            }
            listener.OnInitialized(store, new Extensions());
        }

        // For tests only: the store reports a paid purchase of productId to listener (the scene's
        // Purchaser; the store's own listener may be one of an earlier scene).
        public static PurchaseProcessingResult CompletePurchaseForTest(IStoreListener listener, string productId)
        {
            return listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = store.products.WithID(productId) });
        }

        class Extensions : IExtensionProvider { }

        class StoreController : IStoreController
        {
            public IStoreListener listener;
            public ProductCollection products { get; } = new ProductCollection();

            public void InitiatePurchase(Product product)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}

namespace UnityEngine.Purchasing.Extension
{
    // Imported by the scripts; nothing is used from it.
    internal class PurchasingExtensionNamespace { }
}

namespace UnityEngine.Purchasing.Security
{
    // Imported by the scripts; nothing is used from it.
    internal class PurchasingSecurityNamespace { }
}

namespace Stores
{
    // Imported by the scripts; nothing is used from it.
    internal class StoresNamespace { }
}
