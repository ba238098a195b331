/*
 * Sets up store purchasing from the product list held by AdsManager, starts purchases and reports
 * successful ones back to AdsManager. Start runs initialization once; the store's asynchronous
 * callback saves the controller and extension provider in static fields and writes each product's
 * localized price into PlayerPrefs. Buy calls are accepted only after that callback has run.
 * Completed purchases come in through ProcessPurchase, which passes the product id to AdsManager
 * and marks the transaction complete.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// These fields are static so the initialized store stays available to any Purchaser instance,
    /// including ones created after a scene reload.
    /// </summary>
    private static IStoreController m_StoreController; // controlador do Unity IAP
    private static IExtensionProvider m_StoreExtensionProvider; // Provedor de extensão do IAP

    //Nomes dos produtos para iOS. Temos que usar o mesmo ID que demos no application
    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";

    //Nomes dos produtos para android, temos que usar o mesmo que demos no application.
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original"; 

    //Estes produtos possuem IDs que demos na página de compras no Google Play
    public static string kProductIDConsumable = "consumable";
    public static string kProductIDNonConsumable = "nonconsumable";
    public static string kProductIDSubscription = "subscription"; 

    #region Singleton

    private static Purchaser _instance;

    /// <summary>
    /// Finds the scene object the first time it is read and caches it; returns null if no Purchaser
    /// exists.
    /// </summary>
    public static Purchaser Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Purchaser>();
            }

            return _instance;
        }
    }

    #endregion

    void Start()
    {
        // A scene reload creates a new instance, but the static controller is still set, so
        // initialization is skipped.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    /// <summary>
    /// Each AdsManager product entry is registered as consumable or non-consumable according to its
    /// flag, with the same id used as its Google Play id. Initialize returns at once, and the
    /// result arrives later in OnInitialized or OnInitializeFailed.
    /// </summary>
    public void InitializePurchasing()
    {
        //se já possui um inicializado... então quer dizer que já está pronto para ser usado...
        if (IsInitialized())
        {
            return;
        }

        //criando produtos e adicionando id 

        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.Configure<IGooglePlayConfiguration>().SetPublicKey(AdsManager.Instance.storePublicKey);

        for (int i = 0; i < AdsManager.Instance.productIds.Length; i++)
        {
            if (AdsManager.Instance.productIds[i].isConsumable)
            {
                builder.AddProduct(AdsManager.Instance.productIds[i].id, ProductType.Consumable, new IDs()
                {
                    { AdsManager.Instance.productIds[i].id, GooglePlay.Name }
                });
            }
            else
            {
                builder.AddProduct(AdsManager.Instance.productIds[i].id, ProductType.NonConsumable, new IDs()
                {
                    { AdsManager.Instance.productIds[i].id, GooglePlay.Name }
                });
            }
        }
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Both fields are assigned only in OnInitialized, so this stays false until the store reports
    /// success.
    /// </summary>
    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyConsumable()
    {
        BuyProductID(kProductIDConsumable);
    }


    public void BuyNonConsumable()
    {
        BuyProductID(kProductIDNonConsumable);

    }

    public void BuySubscription()
    {
        BuyProductID(kProductIDSubscription);
    }

    /// <summary>
    /// Resolves an index into a product id; for example, index 2 buys
    /// AdsManager.Instance.productIds[2].id.
    /// </summary>
    public void BuyProductID(int index)
    {
        BuyProductID(AdsManager.Instance.productIds[index].id);
    }
    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            // WithID returns null for an id that is not in the configured catalog, which the next
            // check handles.
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));

                // The purchase runs asynchronously, and its outcome arrives in ProcessPurchase or
                // OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }
         
        // Restoring transactions is done through the Apple extension, so only iPhone and macOS
        // players take this path.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
             
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((bool result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    /// <summary>
    /// Caches the controller and extensions, which makes IsInitialized true, then saves every
    /// product's localized price under its product id for MyAdsManager.Set_InAppPrice to read.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS " + controller.products.all.Length);
         
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        ProductCollection products = m_StoreController.products;
        Product[] allProducts = products.all;
        foreach (Product item in allProducts)
        {
            PlayerPrefs.SetString(item.definition.id, item.metadata.localizedPriceString);
        }
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    private void PurchaseSucceded(Product purchase){

        AdsManager.Instance.PurchaseSuccess(purchase.definition.id);
    }

    //este método é chamado toda vez que uma compra é realizada com sucesso
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // AdsManager is notified before the transaction is finished, so the grant happens within
        // this callback.
        PurchaseSucceded(args.purchasedProduct);

        var validProduct = args.purchasedProduct;

        Dictionary<string, string> storeSpecificId = new Dictionary<string, string>
        {
            { validProduct.definition.id, validProduct.metadata.localizedDescription }
        };

        // Returning Complete tells Unity IAP that the purchase is fully handled, so the store does
        // not deliver it again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
         
    }

}
