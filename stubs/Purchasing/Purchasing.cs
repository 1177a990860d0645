// Stand-in for Unity IAP (UnityEngine.Purchasing; no store can be had here): the store initializes
// at once with the products the builder was given and answers unpaid: InitiatePurchase always fails
// with PaymentDeclined. Only a test's own call, StoreStandIn.CompletePurchase(productId), makes a
// purchase go through (the listener's ProcessPurchase). Apple restore reports false.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum PurchaseProcessingResult { Complete }
    /// <summary>
    /// Declares no values, unlike Unity's enum, so this stub can report no initialization failure.
    /// </summary>
    public enum InitializationFailureReason { }
    public enum PurchaseFailureReason { PaymentDeclined, ProductUnavailable }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        /// <summary>
        /// The modules are ignored and a fresh, empty builder is returned, while Unity's builder
        /// takes its store configuration from them.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.RemoveAll(d => d.id == id);
            definitions.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; }
        public ProductType type { get; }
        public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        /// <summary>
        /// Always true in this stub, whereas Unity reports whether the store offers the product for
        /// sale.
        /// </summary>
        public bool availableToPurchase => true;
        internal Product(ProductDefinition definition) { this.definition = definition; }
    }

    public class ProductCollection
    {
        readonly List<Product> list;
        internal ProductCollection(IEnumerable<Product> products) { list = products.ToList(); }
        public Product[] all => list.ToArray();
        public Product WithID(string id) => list.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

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
        void InitiatePurchase(string productId);
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new StoreStandIn.Store(listener, new ProductCollection(builder.definitions.Select(d => new Product(d))));
            StoreStandIn.current = store;
            Debug.Log("[store] initialized with " + store.products.all.Length + " products");
            listener.OnInitialized(store, store);
        }
    }

    // The test hook: the one way a purchase goes through.
    public static class StoreStandIn
    {
        internal static Store current;

        public static PurchaseProcessingResult CompletePurchase(string productId)
        {
            if (current == null) throw new InvalidOperationException("The store is not initialized (UnityPurchasing.Initialize was not called).");
            var product = current.products.WithID(productId) ?? throw new ArgumentException("No product with id " + productId, nameof(productId));
            Debug.Log("[store] purchase of " + productId + " completed by the test hook");
            return current.listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        internal class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            internal readonly IStoreListener listener;
            public ProductCollection products { get; }

            internal Store(IStoreListener listener, ProductCollection products) { this.listener = listener; this.products = products; }

            public void InitiatePurchase(string productId) => InitiatePurchase(products.WithID(productId));

            public void InitiatePurchase(Product product)
            {
                Debug.Log("[store] purchase of " + (product?.definition.id ?? "unknown product") + " declined (unpaid)");
                listener.OnPurchaseFailed(product, product == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PaymentDeclined);
            }

            public T GetExtension<T>() => typeof(T) == typeof(IAppleExtensions) ? (T)(object)this : default;

            public void RestoreTransactions(Action<bool> callback) => callback(false);
        }
    }
}
