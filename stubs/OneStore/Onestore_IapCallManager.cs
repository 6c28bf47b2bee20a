// Stand-in for the ONE store IAP plug-in (Onestore_IapCallManager, Onestore_IapCallbackManager, PurchaseData): no store is
// shown, and a purchase answers unpaid, as the store reports one the user cancelled, unless a test has set willPay; a paid
// purchase is owned until it is consumed. The plug-in's scripts build with the game, as in Unity, since its results are the
// game's copies of its data classes (src/OneStore).
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace OneStore
{
    public static class Onestore_IapCallManager
    {
        static int _orderCount;
        static readonly List<PurchaseData> _owned = new List<PurchaseData>();

        /// <summary>False: every purchase answers unpaid. Only a test sets it.</summary>
        public static bool willPay;

        public static void connectService(string base64EncodedPublicKey)
        {
            Onestore_IapCallbackManager.serviceConnectionEvent?.Invoke("onConnected");
        }

        /// <summary>The purchase's id starts with SANDBOX, as a test purchase's does: no money is taken here.</summary>
        public static void buyProduct(string productId, string productType, string payload)
        {
            Debug.Log("Onestore_IapCallManager> buyProduct " + productId + " " + productType + " " + payload + (willPay ? " : paid" : " : canceled, unpaid"));
            if (!willPay)
            {
                Onestore_IapCallbackManager.getPurchaseIntentErrorEvent?.Invoke("USER_CANCELED");
                return;
            }
            _orderCount++;
            PurchaseData purchase = new PurchaseData { orderId = "ONESTORE-" + _orderCount, purchaseId = "SANDBOX" + _orderCount, productId = productId };
            _owned.Add(purchase);
            Onestore_IapCallbackManager.getPurchaseIntentSuccessEvent?.Invoke(new Onestore_PurchaseResponse { productType = productType, purchaseData = JsonMapper.ToJson(purchase), signature = "stand-in" });
        }

        public static void consume(string purchaseJson)
        {
            PurchaseData purchase = JsonMapper.ToObject<PurchaseData>(purchaseJson);
            _owned.RemoveAll(p => p.purchaseId == purchase.purchaseId);
            Onestore_IapCallbackManager.consumeSuccessEvent?.Invoke(purchase);
        }

        public static void getPurchases()
        {
            foreach (PurchaseData purchase in _owned.ToArray())
                Onestore_IapCallbackManager.getPurchaseSuccessEvent?.Invoke(purchase);
        }

        public static void destroy()
        {
        }
    }

    /// <summary>Hands the store's answers to whoever listens.</summary>
    public class Onestore_IapCallbackManager : MonoBehaviour
    {
        public static System.Action<string> serviceConnectionEvent;
        public static System.Action<string> isBillingSupportedEvent;
        public static System.Action<PurchaseData> getPurchaseSuccessEvent;
        public static System.Action<string> getPurchaseErrorEvent;
        public static System.Action<ProductDetail> queryProductsSuccessEvent;
        public static System.Action<string> queryProductsErrorEvent;
        public static System.Action<Onestore_PurchaseResponse> getPurchaseIntentSuccessEvent;
        public static System.Action<string> getPurchaseIntentErrorEvent;
        public static System.Action<PurchaseData> consumeSuccessEvent;
        public static System.Action<string> consumeErrorEvent;
        public static System.Action<PurchaseData> manageRecurringSuccessEvent;
        public static System.Action<string> manageRecurringErrorEvent;
        public static System.Action<string> getLoginIntentEvent;
    }

    public class PurchaseData
    {
        public string orderId;
        public string purchaseId;
        public string productId;
    }
}
