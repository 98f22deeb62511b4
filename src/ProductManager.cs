using Assets.SimpleLocalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the premium unlock flag, starts the IAP service while the unlock is missing, and reacts to
/// its purchase callbacks.
/// </summary>
public class ProductManager : MonoBehaviour
{
    IapService iapService;

    void Start()
    {
        // iapService is assigned only here, so the purchase, restore and price calls below need
        // the premium chapters still locked.
        if(IsPurchaseRequired())
        {
            iapService = GetComponent<IapService>();
            iapService.StartService(this);
        }

        // Survives scene loads, so IapService callbacks still reach this object while a level
        // scene is open.
        DontDestroyOnLoad(this);
    }

    public string[] PRODUCT_CATALOG_NON_CONSUMABLE_IDS = {PRODUCT_PREMIUM_ID}; //Las ids de los productos comprables

    const string PRODUCT_PREMIUM_ID = "floatingOutUnlocker";

    public void BtnPurchaseProduct (string productId)
    {
        Debug.Log("BtnPurchaseProduct");
        //comportamiento de inicio de compra
        iapService.PurchaseProduct(productId, true); //el booleano indica si es no consumible
    }

    public void BtnRestoreProduct (string productId)
    {
        //comportamiento de compra a restabelcer
        iapService.RestoreProduct(productId, true); //el booleano indica si es no consumible
    }


    public void PurchaseSuccess(string productId)
    {
            switch (productId) { //la ID del producto que se ha comprado desde el iAPservice.cs
                case PRODUCT_PREMIUM_ID: //en caso del producto premium..
                    UnlockFloatingOutPremium(); //comportamiento de unlock
                    break;
                // Any id other than the premium one is reported to the player as a failed
                // purchase.
                default:                    
                    PurchaseFail(productId);
                    break;
            }        
    }

    public Text txtPremiumPrice;

    public void PurchaseModuleInitialized()
    {
        if(txtPremiumPrice != null)
            txtPremiumPrice.text = iapService.GetProductPrice(PRODUCT_PREMIUM_ID);
    }

    public void PurchaseFail(string productId) //Cuando falla la compra
    {
        Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker>().Unlock("purchaseError");
    }

    void UnlockFloatingOutPremium()
    {
        // Setting ptll to 1 is what UIMenu reads to stop showing the buy panel.
        PlayerPrefsElite.SetInt("ptll",1);
        Master.UIBUY.GetComponent<UIBuy>().state = "hidding";
        Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker>().Unlock("purchaseCorrect");
    }

    bool IsPurchaseRequired()
    {
        if(PlayerPrefs.GetInt("ptll")==1)    //floatingOutPremiumUnlocker
            return false;
        else

        return true;
    }


     
   
}
