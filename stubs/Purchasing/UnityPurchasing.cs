// Stand-in for Unity IAP (UnityEngine.Purchasing): no store; it answers every purchase unpaid unless a test sets TestAnswerPaid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { PaymentDeclined }

    public interface IExtensionProvider { }
    public interface IPurchasingModule { }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public class ProductDefinition
    {
        public string id;
        public ProductType type;
    }

    public class Product
    {
        public ProductDefinition definition;
        public bool availableToPurchase = true;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) { return all.Find(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();
        public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.all.Add(new Product { definition = new ProductDefinition { id = id, type = type } });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        // Only a test's own call sets this; the store then answers "paid".
        public static bool TestAnswerPaid;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Engine.Say("[store] ready: " + string.Join(", ", builder.products.all.ConvertAll(p => p.definition.id)));
            // Initialization succeeds at once inside this call and passes null extensions, while
            // Unity IAP reports it later through the listener and hands over a real extension
            // provider.
            listener.OnInitialized(new Controller { listener = listener, products = builder.products }, null);
        }

        private class Controller : IStoreController
        {
            public IStoreListener listener;
            public ProductCollection products { get; set; }

            public void InitiatePurchase(Product product)
            {
                Engine.Say("[store] purchase of " + product.definition.id + ": " + (TestAnswerPaid ? "paid" : "not paid"));
                // What ProcessPurchase returns is ignored, so Pending changes nothing here, while
                // in Unity IAP a Pending purchase stays open until the app confirms it.
                if (TestAnswerPaid) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
