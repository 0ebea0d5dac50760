/*
 * Sets up Unity IAP with one non-consumable product and starts its purchase on request. A
 * processed purchase of that product unlocks all content through SaveManager. Initialisation is
 * asynchronous: the store controller is set only in OnInitialized. Until then IsInitialized is
 * false, and buying logs a failure and returns.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System;

public class Purchaser : MonoBehaviour, IStoreListener
{
    public static string kProductIDCompleteGame = "completegame";

    private IStoreController m_StoreController;

    void Awake()
    {
        InitializePurchasing();
    }

    public void InitializePurchasing()
    {
        // Returns early once the controller has been received, so a later call does not initialise
        // again.
        if (IsInitialized()) return;
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(kProductIDCompleteGame, ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return m_StoreController != null;
    }

    public void BuyTheCompleteGame()
    {
        BuyProductID(kProductIDCompleteGame);
    }

    void BuyProductID(string productId)
    {
        if (!IsInitialized())
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
            return;
        }
        Product product = m_StoreController.products.WithID(productId);
        if (product != null && product.availableToPurchase)
        {
            Debug.Log("Purchasing product asychronously: " + product.definition.id);
            // The outcome arrives later through ProcessPurchase or OnPurchaseFailed.
            m_StoreController.InitiatePurchase(product);
        }
        else
        {
            Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // The comparison is ordinal, so the ID must match exactly, including case.
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDCompleteGame, StringComparison.Ordinal))
        {
            Debug.Log("ProcessPurchase: PASS. Product: " + args.purchasedProduct.definition.id);
            SaveManager.singleton.UnlockAllGameContent();
        }
        // Complete is returned for every product, telling the store that this purchase needs no
        // further processing.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("OnPurchaseFailed: " + product.definition.id + ", " + failureReason);
    }
}
