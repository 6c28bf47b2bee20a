// Stand-in for Stan's Assets iOS Native StoreKit purchases (IOSInAppPurchaseManager, its product and transaction results):
// no store is shown, and a purchase answers unpaid, failing as StoreKit does where payments are not allowed (error 4),
// unless a test has set willPay; each paid transaction goes into the app's receipt (ISN_Security).
using System;
using System.Collections.Generic;
using SA.Common.Models;
using UnityEngine;

public class IOSInAppPurchaseManager
{
    public static event Action<Result> OnStoreKitInitComplete;
    public static event Action<IOSStoreKitResult> OnTransactionComplete;

    int _transactionCount;

    /// <summary>False: every purchase answers unpaid. Only a test sets it.</summary>
    public bool willPay;

    public readonly List<IOSProductTemplate> Products = new List<IOSProductTemplate>();

    /// <summary>The paid transactions, as "product transaction" lines.</summary>
    internal readonly List<string> transactions = new List<string>();

    public bool IsStoreLoaded { get; private set; }

    public void AddProductId(string productId)
    {
        Products.Add(new IOSProductTemplate { Id = productId });
    }

    /// <summary>Every product added is on sale.</summary>
    public void LoadStore(bool forceLoad)
    {
        foreach (IOSProductTemplate product in Products)
            product.IsAvaliable = true;
        IsStoreLoaded = true;
        if (OnStoreKitInitComplete != null)
            OnStoreKitInitComplete(new Result());
    }

    public void BuyProduct(string productId)
    {
        IOSStoreKitResult result = new IOSStoreKitResult { ProductIdentifier = productId, State = InAppPurchaseState.Failed, Error = new Error(4, "Payments are not allowed") };
        if (willPay)
        {
            _transactionCount++;
            result = new IOSStoreKitResult { ProductIdentifier = productId, State = InAppPurchaseState.Purchased, TransactionIdentifier = "1000000" + _transactionCount };
            transactions.Add(productId + " " + result.TransactionIdentifier);
        }
        Debug.Log("IOSInAppPurchaseManager> BuyProduct " + productId + " : " + result.State);
        if (OnTransactionComplete != null)
            OnTransactionComplete(result);
    }
}

public class IOSProductTemplate
{
    public string Id;
    public bool IsAvaliable;
}

public class IOSStoreKitResult
{
    public string ProductIdentifier;
    public string TransactionIdentifier;
    public InAppPurchaseState State;
    public Error Error;
}

public enum InAppPurchaseState
{
    Purchased,
    Restored,
    Deferred,
    Failed
}
