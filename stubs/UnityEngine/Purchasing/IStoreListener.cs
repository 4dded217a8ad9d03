// Stand-in for the Unity engine (Unity IAP: IStoreListener, IStoreController, IExtensionProvider, PurchaseEventArgs,
// PurchaseProcessingResult, InitializationFailureReason, PurchaseFailureReason): part of a billing stand-in that
// answers unpaid.
namespace UnityEngine.Purchasing
{
    public enum InitializationFailureReason
    {
        NoProductsAvailable,
        AppNotKnown
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction
    }

    /// <summary>
    /// Unity also has Complete here; this stub has only Pending.
    /// </summary>
    public enum PurchaseProcessingResult
    {
        Pending
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; }
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }

        void InitiatePurchase(string productId, string payload);

        void ConfirmPendingPurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }
}
