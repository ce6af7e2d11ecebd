// Stand-in for the Prime31 Google in-app billing plug-in: there is no store here, so it answers unpaid.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
    public string productId;
    public string orderId;
    public string developerPayload;

    public override string ToString() { return "GooglePurchase productId: " + productId + ", orderId: " + orderId + ", developerPayload: " + developerPayload; }
}

public class GoogleSkuInfo
{
    public string productId;
    public string price;
    public string title;

    public override string ToString() { return "GoogleSkuInfo productId: " + productId + ", title: " + title + ", price: " + price; }
}

public static class GoogleIABManager
{
    public static event Action billingSupportedEvent;
#pragma warning disable CS0067 // never raised here: billing is always supported and the inventory always answers
    public static event Action<string> billingNotSupportedEvent;
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string, int> purchaseFailedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;
#pragma warning restore CS0067
    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static event Action<string> consumePurchaseFailedEvent;

    internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }
    internal static void PurchaseSucceeded(GooglePurchase p) { purchaseSucceededEvent?.Invoke(p); }
    internal static void PurchaseFailed(string error, int response) { purchaseFailedEvent?.Invoke(error, response); }
    internal static void QueryInventorySucceeded(List<GooglePurchase> p, List<GoogleSkuInfo> s) { queryInventorySucceededEvent?.Invoke(p, s); }
    internal static void ConsumeSucceeded(GooglePurchase p) { consumePurchaseSucceededEvent?.Invoke(p); }
    internal static void ConsumeFailed(string error) { consumePurchaseFailedEvent?.Invoke(error); }
}

public static class GoogleIAB
{
    static readonly List<GooglePurchase> owned = new List<GooglePurchase>();
    static bool payNext;
    static int orders;

    // Test hook: the next purchaseProduct call is paid and succeeds.
    public static void PayNextPurchaseForTests() { payNext = true; }

    public static void init(string key)
    {
        // In this stub, billing is always reported as supported, at once and synchronously. The
        // Prime31 plug-in asks the device and answers later, possibly with
        // billingNotSupportedEvent.
        GoogleIABManager.BillingSupported();
    }

    public static void queryInventory(string[] skus)
    {
        var infos = new List<GoogleSkuInfo>();
        foreach (string sku in skus ?? new string[0])
            infos.Add(new GoogleSkuInfo { productId = sku, title = sku, price = "" });
        GoogleIABManager.QueryInventorySucceeded(new List<GooglePurchase>(owned), infos);
    }

    public static void purchaseProduct(string sku, string developerPayload)
    {
        // In this stub, every purchase fails with response 1 unless PayNextPurchaseForTests was
        // called, because no store is contacted.
        if (!payNext)
        {
            GoogleIABManager.PurchaseFailed("Purchase of " + sku + " not paid: there is no store here", 1);
            return;
        }
        payNext = false;
        var purchase = new GooglePurchase { productId = sku, orderId = "test-order-" + (++orders), developerPayload = developerPayload };
        owned.Add(purchase);
        GoogleIABManager.PurchaseSucceeded(purchase);
    }

    public static void consumeProduct(string sku)
    {
        GooglePurchase purchase = owned.Find(p => p.productId == sku);
        if (purchase == null)
        {
            GoogleIABManager.ConsumeFailed("Product " + sku + " is not owned");
            return;
        }
        owned.Remove(purchase);
        GoogleIABManager.ConsumeSucceeded(purchase);
    }
}

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object o)
        {
            if (o is IEnumerable items && !(o is string))
            {
                var parts = new List<string>();
                foreach (object item in items) parts.Add(item == null ? "null" : item.ToString());
                Debug.Log("[" + string.Join(", ", parts) + "]");
            }
            else Debug.Log(o);
        }
    }
}
