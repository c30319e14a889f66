// Stand-in for the app store (UnityEngine.Purchasing), as IAPManager calls it. It answers unpaid:
// a purchase fails unless a test's own call switches the store to paid. Prices come from the price
// list that the host fills; a product the list lacks is not available.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule
    {
    }
}

namespace UnityEngine.Purchasing
{
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IAppleExtensions;
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IGooglePlayConfiguration
    {
        void SetPublicKey(string key);
    }

    public enum ProductType
    {
        Consumable, NonConsumable
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    public class IDs : IEnumerable
    {
        /// <summary>
        /// The ids and stores are dropped and the enumerator yields nothing, unlike Unity's IDs,
        /// which keeps each store's own product id.
        /// </summary>
        public void Add(string id, params string[] stores)
        {
        }

        public IEnumerator GetEnumerator()
        {
            yield break;
        }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder : IGooglePlayConfiguration
    {
        internal List<Product> products = new List<Product>();

        public static ConfigurationBuilder Instance(IPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public T Configure<T>() where T : IGooglePlayConfiguration
        {
            return (T)(object)this;
        }

        public void SetPublicKey(string key)
        {
        }

        public void AddProduct(string id, ProductType type, IDs storeIDs)
        {
            Store.Prices.TryGetValue(id, out string price);
            products.Add(new Product { definition = new ProductDefinition { id = id }, metadata = new ProductMetadata { localizedPriceString = price }, availableToPurchase = price != null });
        }
    }

    public class ProductDefinition
    {
        public string id;
    }

    public class ProductMetadata
    {
        public string localizedPriceString, localizedDescription;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
        public bool availableToPurchase;
    }

    public class ProductCollection
    {
        public Product[] all;

        public Product WithID(string id)
        {
            return all.FirstOrDefault(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store { listener = listener, products = new ProductCollection { all = builder.products.ToArray() } };
            // OnInitialized runs before Initialize returns; Unity IAP initializes asynchronously
            // and can call OnInitializeFailed instead.
            listener.OnInitialized(store, store);
        }
    }

    /// <summary>The store's side: the host fills the price list (product id to price text).</summary>
    public class Store : IStoreController, IExtensionProvider, IAppleExtensions
    {
        public static Dictionary<string, string> Prices = new Dictionary<string, string>();
        /// <summary>Switched on by a test's own call only.</summary>
        internal static bool Paid;
        internal IStoreListener listener;
        public ProductCollection products { get; set; }

        public void InitiatePurchase(Product product)
        {
            if (!Paid)
            {
                Engine.Show("[store] purchase of " + product.definition.id + " declined");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            Engine.Show("[store] purchase of " + product.definition.id + " paid");
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }

        public T GetExtension<T>() where T : IAppleExtensions
        {
            return (T)(object)this;
        }

        public void RestoreTransactions(Action<bool> callback)
        {
            // Calls back true and replays no purchase, unlike Unity's restore, which can call
            // ProcessPurchase for products already owned.
            callback(true);
        }
    }
}
