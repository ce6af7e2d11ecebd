using UnityEngine;
using Prime31;

//Attach this script to an Empty GameObject in Our Scene
public class IntegerInApps : MonoBehaviour {

    public string[] allSkus;
    public string key;

    private static IntegerInApps _instance;

    //Singleton
    public static IntegerInApps Instance
    {
        get
        {
            // The object is found in the scene on first access. If none exists this returns null,
            // and the search repeats on every access until one does.
            if (_instance == null)
            {
                _instance = FindObjectOfType<IntegerInApps>();
            }
            return _instance;
        }
    }

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Gets auto called by IAB as soon as a purchase is a success.
    /// In this function you have to check which product is purchased and Give Rewards
    /// Note: This also needs to be called for already purchased consumable item on Store Initialization
    /// </summary>
    /// <param name="purchase">Purchase info of purchased iteam be it a consumable or non consumable</param>
    public void purchaseSucessEvent(GooglePurchase purchase)
    {
        Debug.Log("Purchased successfully");

        //Remove AD IAP Code
        if (purchase.productId == allSkus[0])
        {
            PromiseAdsManager.Instance.RemoveAds();
        }
        else if (purchase.productId == allSkus[1])
        {
        }
        else if (purchase.productId == allSkus[2])
        {
        }
        else if (purchase.productId == allSkus[3])
        {
        }
        else if (purchase.productId == allSkus[4])
        {
        }
        else if (purchase.productId == allSkus[5])
        {
        }

    }
}
