using UnityEngine;
using UnityEngine.Purchasing;

public class UnityIAP_Scr : MonoBehaviour, IStoreListener
{
    IStoreController storeController;

    // Product ids of the store
    string magnum_ID = "magnum_unlock";
    string shotgun_ID = "shotgun_unlock";
    string katana_ID = "katana_unlock";
    string axe_ID = "axe_unlock";
    string coinsSetOne_ID = "coins_3000";

    // Use this for initialization
    void Start()
    {
        if (storeController == null)
        {
            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            builder.AddProduct(magnum_ID, ProductType.NonConsumable);
            builder.AddProduct(shotgun_ID, ProductType.NonConsumable);
            builder.AddProduct(katana_ID, ProductType.NonConsumable);
            builder.AddProduct(axe_ID, ProductType.NonConsumable);
            builder.AddProduct(coinsSetOne_ID, ProductType.Consumable);
            UnityPurchasing.Initialize(this, builder);
        }
    }

    public void Buy_Magnum() { BuyProductID(magnum_ID); }
    public void Buy_Shotgun() { BuyProductID(shotgun_ID); }
    public void Buy_Katana() { BuyProductID(katana_ID); }
    public void Buy_Axe() { BuyProductID(axe_ID); }
    public void Buy_CoinsSetOne() { BuyProductID(coinsSetOne_ID); }

    void BuyProductID(string _productId)
    {
        // Without a store the purchase fails at once
        if (storeController != null)
        {
            storeController.InitiatePurchase(_productId);
        }
        else
        {
            IAPScene().IAP_Show_PurchaseFailed();
        }
    }

    IAPScene_Scr IAPScene()
    {
        return GameObject.Find("IAPScene_Manager").GetComponent<IAPScene_Scr>();
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        storeController = null;
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        string boughtID = args.purchasedProduct.definition.id;

        if (boughtID == magnum_ID)
        {
            IAPScene().Iap_Purchase_Successful("Magnum");
        }
        else if (boughtID == shotgun_ID)
        {
            IAPScene().Iap_Purchase_Successful("Shotgun");
        }
        else if (boughtID == katana_ID)
        {
            IAPScene().Iap_Purchase_Successful("Katana");
        }
        else if (boughtID == axe_ID)
        {
            IAPScene().Iap_Purchase_Successful("Axe");
        }
        else if (boughtID == coinsSetOne_ID)
        {
            IAPScene().Iap_Purchase_Successful("3000 Gold");
        }

        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        IAPScene().IAP_Show_PurchaseFailed();
    }
}
