// Stand-in for Stan's Assets Android Native Google Play billing (AndroidInAppPurchaseManager, BillingResult, the inventory and
// its templates, AndroidNativeSettings): no store is shown, and a purchase answers unpaid, as the billing reports one the
// user cancelled, unless a test has set willPay; a paid purchase is owned until it is consumed.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidInAppPurchaseManager
{
    public static readonly AndroidInAppPurchaseManager Client = new AndroidInAppPurchaseManager();

    public static event Action<BillingResult> ActionProductPurchased;
    public static event Action<BillingResult> ActionRetrieveProducsFinished;

    int _orderCount;

    /// <summary>False: every purchase answers unpaid. Only a test sets it.</summary>
    public bool willPay;

    public readonly AndroidInventory Inventory = new AndroidInventory();

    public void AddProduct(string SKU)
    {
        Inventory.Products.Add(new GoogleProductTemplate { SKU = SKU });
    }

    /// <summary>Answers with the inventory as it is: the products added and the purchases owned.</summary>
    public void RetrieveProducDetails()
    {
        if (ActionRetrieveProducsFinished != null)
            ActionRetrieveProducsFinished(new BillingResult(null, true));
    }

    public void Purchase(string SKU)
    {
        GooglePurchaseTemplate purchase = null;
        if (willPay)
        {
            _orderCount++;
            purchase = new GooglePurchaseTemplate { SKU = SKU, OrderId = "GPA.0000-" + _orderCount, Token = Guid.NewGuid().ToString("N") };
            Inventory.Purchases.Add(purchase);
        }
        Debug.Log("AndroidInAppPurchaseManager> Purchase " + SKU + (purchase == null ? " : canceled, unpaid" : " : paid, order " + purchase.OrderId));
        if (ActionProductPurchased != null)
            ActionProductPurchased(new BillingResult(purchase, purchase != null));
    }

    public void Consume(string SKU)
    {
        Debug.Log("AndroidInAppPurchaseManager> Consume " + SKU);
        Inventory.Purchases.RemoveAll(p => p.SKU == SKU);
    }
}

public class BillingResult
{
    public BillingResult(GooglePurchaseTemplate purchase, bool isSuccess)
    {
        Purchase = purchase;
        IsSuccess = isSuccess;
    }

    public bool IsSuccess { get; private set; }
    public GooglePurchaseTemplate Purchase { get; private set; }
}

public class AndroidInventory
{
    public readonly List<GoogleProductTemplate> Products = new List<GoogleProductTemplate>();
    public readonly List<GooglePurchaseTemplate> Purchases = new List<GooglePurchaseTemplate>();

    public bool IsProductPurchased(string SKU)
    {
        return Purchases.Exists(p => p.SKU == SKU);
    }
}

public class GoogleProductTemplate
{
    public string SKU;
}

public class GooglePurchaseTemplate
{
    public string SKU;
    public string OrderId;
    public string Token;
}

public class AndroidNativeSettings
{
    public static readonly AndroidNativeSettings Instance = new AndroidNativeSettings();

    public string base64EncodedPublicKey;
}
