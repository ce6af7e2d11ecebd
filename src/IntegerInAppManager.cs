using UnityEngine;
using System.Collections.Generic;
using Prime31;

//This script is added to an empty GameObject in Hierarchy
public class IntegerInAppManager : MonoBehaviour
{
    public static List<GoogleSkuInfo> storeProducts;

	// Use this for initialization
	void Start ()
    {
        //Setting the Key for GoogleIAB
        if (!string.IsNullOrEmpty(IntegerInApps.Instance.key))
        {
            GoogleIAB.init(IntegerInApps.Instance.key);
        }

        // Handlers are added here and never removed in this class, so each extra Start adds
        // another subscription to every event.
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
        
        // A successful query fills storeProducts and consumes any owned items in
        // queryInventorySucceededEvent.
        GoogleIAB.queryInventory(IntegerInApps.Instance.allSkus);

        print("InApp initialize the store");
	}
	
    //IAP related
    #region IAPRelated
    void billingSupportedEvent()
    {
        Debug.Log("InApp billingSupportedEvent");
    }

    void billingNotSupportedEvent(string error)
    {
        Debug.Log("InApp billingNotSupportedEvent: " + error);
    }

    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        // Nothing is granted here. The reward waits until the consume succeeds.
        Debug.Log("InApp purchased Item=" + purchase.productId);

        //Consuming the Purchased one to ready for further purchase
        //Else, will not be able to Purchase again
        GoogleIAB.consumeProduct(purchase.productId);
    }

    void purchaseFailedEvent(string error, int response)
    {
        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
        // Re-querying after a failure picks up a purchase left owned, so it still gets consumed
        // and rewarded through the inventory path.
        GoogleIAB.queryInventory(IntegerInApps.Instance.allSkus);
    }


    void queryInventoryFailedEvent(string error)
    {
    }
    /// <summary>
    /// Gets Called Automatically by plugin when the store is initialized
    /// In this function we will consume all our consumables
    /// We will also update all our product informations
    /// </summary>
    /// <param name="purchases"></param>
    /// <param name="skus"></param>
    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        // storeProducts stays null until the first successful query.
        storeProducts = skus;
        Debug.Log(string.Format("queryInventorySucceededEvent.=="));
        Utils.logObject(purchases);
        Utils.logObject(skus);

        //Consuming our consumables
        //Else they will not be available to purchase again
        foreach (GooglePurchase product in purchases)
        {
            Debug.Log("InApp found owned Item Warning..###" + product.productId);
            // Items consumed here are rewarded through consumePurchaseSucceededEvent, the same as
            // fresh purchases.
            GoogleIAB.consumeProduct(product.productId);
        }

        foreach (GoogleSkuInfo skuInfo in skus)
        {
            Debug.Log("InApp found items and price =" + skuInfo.price);
        }
    }

    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase.productId);
        // This is the only place rewards are handed out, both for new purchases and for items
        // found owned at startup.
        IntegerInApps.Instance.purchaseSucessEvent(purchase);
    }

    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }
    
    #endregion
}
