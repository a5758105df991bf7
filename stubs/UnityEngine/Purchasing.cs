// Stand-in for the billing service (UnityEngine.Purchasing). Initialize hands the listener a
// controller holding the products built; every purchase answers unpaid through OnPurchaseFailed.
// Only a test's own call to LetNextPurchasePass lets one purchase reach ProcessPurchase.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId { get; internal set; }
        public ProductType type { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public bool availableToPurchase { get; internal set; } = true;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        internal PurchaseEventArgs(Product p) { purchasedProduct = p; }
    }

    public class IDs : IEnumerable
    {
        readonly Dictionary<string, string> ids = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (var s in stores) ids[s] = id; }
        internal string For(string store) => ids.TryGetValue(store, out var v) ? v : null;
        public IEnumerator GetEnumerator() => ids.GetEnumerator();
    }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public interface IPurchasingModule { }
    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();
        public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type) => AddProduct(id, type, null);
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // The store id is always the Google Play one, or the product id if none was given,
            // whereas Unity picks the id for the store the app runs on.
            products.all.Add(new Product { definition = new ProductDefinition { id = id, type = type, storeSpecificId = storeIDs?.For(GooglePlay.Name) ?? id } });
            return this;
        }
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public static class UnityPurchasing
    {
        static bool passNext;
        /// <summary>Stand-in only, for a test's own use: the next purchase is paid.</summary>
        public static void LetNextPurchasePass() => passNext = true;
        internal static void Reset() => passNext = false;

        class Controller : IStoreController, IExtensionProvider
        {
            public IStoreListener listener;
            public ProductCollection products { get; set; }
            public void InitiatePurchase(Product product)
            {
                if (passNext) { passNext = false; listener.ProcessPurchase(new PurchaseEventArgs(product)); }
                else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
            /// <summary>
            /// Every extension is null here, so calling RestoreTransactions on the Apple extension
            /// throws a NullReferenceException, while Unity's provider returns a working extension.
            /// </summary>
            public T GetExtension<T>() where T : IStoreExtension => default;
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var c = new Controller { listener = listener, products = builder.products };
            // The listener is initialized at once, inside this call, and OnInitializeFailed is
            // never called, whereas Unity answers later and can report failure.
            listener.OnInitialized(c, c);
        }
    }
}
