/*
 * Connects the game to the app store and Unity IAP, passing results to a ProductManager.
 * StartService logs in through StoreService, and a successful login sets the static login flag and
 * only then builds the product catalog and starts Unity IAP. Its OnInitialized callback stores the
 * controller and notifies the ProductManager. Purchases go through the controller, and the store's
 * success and failure callbacks report back by product ID.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Store;


public class IapService : MonoBehaviour, IStoreListener
{
    private ProductManager productManager;
    public static bool storeLoginSuccess = false;
    /// <summary>
    /// Static, so every instance shares the controller; IsInitialized also needs the per-instance
    /// extension provider.
    /// </summary>
    static IStoreController m_StoreController;          // The Unity Purchasing system.
    private IExtensionProvider m_StoreExtensionProvider;    // The store-specific Purchasing subsystems.

    public void StartService(ProductManager pm)
    {
        Debug.Log("StartServer");
        productManager = pm;
        StoreLogin();
    }

    /// <summary>
    /// Chains the two store steps: store initialization triggers login, and a successful login
    /// calls initializeIAP, which StoreLogin assigns before starting. Failures are only logged.
    /// </summary>
    private class SampleLoginListener : ILoginListener
    {        

        public System.Action initializeIAP;

        public void OnInitialized()
        {
            Debug.Log("Initialization succeeded.");
            StoreService.Login(this);
        }

        public void OnInitializeFailed(string message)
        {
            Debug.Log("Initialization failed.");
        }

        public void OnLogin(UserInfo userInfo)
        {
            Debug.Log(String.Format("Login successful: userId {0}, channel {1}", userInfo.userId, userInfo.channel));
            IapService.storeLoginSuccess = true;
            this.initializeIAP();
        }

        public void OnLoginFailed(string message)
        {
            Debug.Log("Login failed.");
        }
    }

    public void StoreLogin()
    {
        var loginListener = new SampleLoginListener();
        loginListener.initializeIAP = this.InitializeIap;
        // Expects an AppStoreSettings asset in a Resources folder and passes its app info to the
        // store initialization.
        AppStoresSupport.AppStoreSettings appSettings = Resources.Load<AppStoresSupport.AppStoreSettings>("AppStoreSettings");
        StoreService.Initialize(appSettings.getAppInfo(), loginListener);
        
    }

    private bool IsInitialized() 
    {
        bool initialized =  m_StoreController != null && m_StoreExtensionProvider != null;
        Debug.Log(initialized);
        return initialized;
         
    }

    /// <summary>
    /// On iOS and macOS, asks Apple's extension to restore transactions and logs the result. When
    /// IAP is not initialized, it starts setup and calls itself once with retry false, and a second
    /// uninitialized call reports PurchaseFail.
    /// </summary>
    public void RestoreProduct(string productId, bool retry = true)
    {
        if(IsInitialized())
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                Debug.Log("RestorePurchases started ...");
                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
                apple.RestoreTransactions((result) =>
                {
                    Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                    
                });
            }
        }
        else if(retry)
        {
           InitializeIap();
            RestoreProduct(productId, retry = false);
           Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
        else
        {
            productManager.PurchaseFail(productId);
        }
       
    }

    public void PurchaseProduct(string productId, bool retry = true)
    {

        Debug.Log("purchasing!");
        // Without a store login, this starts the login chain and returns without telling the
        // ProductManager anything.
        if(!storeLoginSuccess)
        {
            this.StoreLogin();
            return;
        }

        // A product that is missing or not purchasable reports PurchaseFail at once. Otherwise the
        // result arrives later through ProcessPurchase or OnPurchaseFailed.
        if (IsInitialized())
        {
            
            // Lookup the product.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));

                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                productManager.PurchaseFail(productId);
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else if(retry)
        {
            Debug.Log("retry purchasing");
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or retrying initiailization.
            InitializeIap();
            // The retry passes retry false, so a store that is still uninitialized ends in
            // PurchaseFail and the recursion stops.
            PurchaseProduct(productId, retry = false);
        }
        else
        {
            productManager.PurchaseFail(productId);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        
        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
        productManager.PurchaseModuleInitialized();
    }

    /// <summary>
    /// Needs an initialized controller and a product ID that is in the catalog, because each step
    /// is dereferenced directly.
    /// </summary>
    public string GetProductPrice(string productId)
    {
        return m_StoreController.products.WithID(productId).metadata.localizedPriceString;
    }

   

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
    }


    /// <summary>
    /// Reports the product as bought and returns Complete, which tells Unity IAP that the
    /// transaction is finished.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        productManager.PurchaseSuccess(args.purchasedProduct.definition.id);
        return PurchaseProcessingResult.Complete;
    }
    

     public void OnPurchaseFailed(Product product, PurchaseFailureReason purchasefailureReason)
    {

        Debug.Log(purchasefailureReason.ToString());
        // A duplicate transaction counts as a success, so the ProductManager grants the product.
        if (purchasefailureReason == PurchaseFailureReason.DuplicateTransaction)
        {
            productManager.PurchaseSuccess(product.definition.id);
        }
        else
        {
            productManager.PurchaseFail(product.definition.id);
        }
    }

    /// <summary>
    /// Registers every product in the default catalog. A product with store-specific IDs maps each
    /// ID to its store name; otherwise its own ID is used. UnityPurchasing.Initialize answers
    /// through OnInitialized or OnInitializeFailed on this object.
    /// </summary>
    void InitializeIap()
    {
        Debug.Log("ConfigureIAP");
        StandardPurchasingModule module = StandardPurchasingModule.Instance();

        var builder = ConfigurationBuilder.Instance(module);

        ProductCatalog catalog = ProductCatalog.LoadDefaultCatalog();
        foreach (var product in catalog.allProducts)
        {
            if (product.allStoreIDs.Count > 0)
            {
                var ids = new IDs();
                foreach (var storeID in product.allStoreIDs)
                {
                    ids.Add(storeID.id, new string[] { storeID.store });
                }
                builder.AddProduct(product.id, product.type, ids);
            }
            else
            {
                builder.AddProduct(product.id, product.type);
            }
        }

        UnityPurchasing.Initialize(this, builder);
    }

} 
