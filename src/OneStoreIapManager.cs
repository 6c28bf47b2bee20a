/*
 * Wraps the ONE store in-app billing plugin as a persistent singleton that starts purchases and
 * consumes them. GetInstance finds or creates the manager together with a callback-manager object,
 * and both are kept across scene loads. init must run before any purchase so the callback events
 * are wired and the service connection is opened. A purchase starts with CallPaymentRequest; its
 * intent callback hands the response to the caller once and records the purchase in PlayerPrefs
 * under its product ID. CallConsume then consumes that record, or, when no ID is pending, asks for
 * existing purchases.
 */
using UnityEngine;
using OneStore;
using LitJson;

public class OneStoreIapManager : MonoBehaviour {

	private const string appId = "YOUR_ONESTORE_APP_ID";

	private static OneStoreIapManager instance;
	public static OneStoreIapManager GetInstance
	{
		get
		{
			// Looks for an existing instance in the scene first; a new manager and
			// callback-manager pair is created only when none is found.
			if (instance == null)
				instance = FindObjectOfType(typeof(OneStoreIapManager)) as OneStoreIapManager;

			if (instance == null) {
				GameObject oneStoreObj = new GameObject("OneStoreIapManager");
				instance = oneStoreObj.AddComponent(typeof(OneStoreIapManager)) as OneStoreIapManager;

				DontDestroyOnLoad (oneStoreObj);
				GameObject manager = new GameObject ("Onestore_IapCallbackManager");

				manager.AddComponent(typeof(Onestore_IapCallbackManager));
				DontDestroyOnLoad (manager);
			}

			return instance;
		}
	}

	public string APP_ID()
	{
		return appId;
	}

	private string inapp_type 	= "inapp";
	private string auto_type 	= "auto";

	private string devPayload = string.Empty;
	private string base64EncodedPublicKey = "YOUR_ONESTORE_PUBLIC_KEY";

	/// <summary>
	/// Subscribes every callback before connecting so early results reach a handler; OnDestroy
	/// removes the same handlers and tears the plugin down.
	/// </summary>
	public void init(bool isDebugPurchase)
	{
		Onestore_IapCallbackManager.serviceConnectionEvent 			+= serviceConnectionResult;
		Onestore_IapCallbackManager.isBillingSupportedEvent			+= isBillingSupportedResult;
		Onestore_IapCallbackManager.getPurchaseSuccessEvent 		+= getPurchaseSuccessResult;
		Onestore_IapCallbackManager.getPurchaseErrorEvent			+= getPurchaseErrorResult;
		Onestore_IapCallbackManager.queryProductsSuccessEvent		+= queryProductsSuccessResult;
		Onestore_IapCallbackManager.queryProductsErrorEvent			+= queryProductsErrorResult;
		Onestore_IapCallbackManager.getPurchaseIntentSuccessEvent	+= getPurchaseIntentSuccessResult;
		Onestore_IapCallbackManager.getPurchaseIntentErrorEvent		+= getPurchaseIntentErrorResult;
		Onestore_IapCallbackManager.consumeSuccessEvent				+= consumeSuccessResult;
		Onestore_IapCallbackManager.consumeErrorEvent				+= consumeErrorResult;
		Onestore_IapCallbackManager.manageRecurringSuccessEvent		+= manageRecurringSuccessResult;
		Onestore_IapCallbackManager.manageRecurringErrorEvent		+= manageRecurringErrorResult;
		Onestore_IapCallbackManager.getLoginIntentEvent				+= getLoginIntentEvent;

		Onestore_IapCallManager.connectService(base64EncodedPublicKey);
	}

	void OnDestroy()
	{
		Onestore_IapCallbackManager.serviceConnectionEvent 			-= serviceConnectionResult;
		Onestore_IapCallbackManager.isBillingSupportedEvent			-= isBillingSupportedResult;
		Onestore_IapCallbackManager.getPurchaseSuccessEvent 		-= getPurchaseSuccessResult;
		Onestore_IapCallbackManager.getPurchaseErrorEvent			-= getPurchaseErrorResult;
		Onestore_IapCallbackManager.queryProductsSuccessEvent		-= queryProductsSuccessResult;
		Onestore_IapCallbackManager.queryProductsErrorEvent			-= queryProductsErrorResult;
		Onestore_IapCallbackManager.getPurchaseIntentSuccessEvent	-= getPurchaseIntentSuccessResult;
		Onestore_IapCallbackManager.getPurchaseIntentErrorEvent		-= getPurchaseIntentErrorResult;
		Onestore_IapCallbackManager.consumeSuccessEvent				-= consumeSuccessResult;
		Onestore_IapCallbackManager.consumeErrorEvent				-= consumeErrorResult;
		Onestore_IapCallbackManager.manageRecurringSuccessEvent		-= manageRecurringSuccessResult;
		Onestore_IapCallbackManager.manageRecurringErrorEvent		-= manageRecurringErrorResult;
		Onestore_IapCallbackManager.getLoginIntentEvent				-= getLoginIntentEvent;

		Onestore_IapCallManager.destroy();
	}

	public delegate void CompleteFuncitonDelegate(Onestore_PurchaseResponse _str);
	private CompleteFuncitonDelegate m_CompleteFunction;

	/// <summary>
	/// Clears any pending consume ID and keeps the callback for this purchase only; a later call
	/// replaces a callback that has not yet been answered.
	/// </summary>
	public void CallPaymentRequest(string _item_id, string _app_trans_id, CompleteFuncitonDelegate _complete_func)
	{
		_consumeId = string.Empty;
		m_CompleteFunction = _complete_func;
		Onestore_IapCallManager.buyProduct(_item_id, inapp_type, _app_trans_id);
	}

	private string _consumeId = string.Empty;

	/// <summary>
	/// With a pending ID, it consumes the JSON stored for that ID in PlayerPrefs and does nothing
	/// if the entry is empty. With no pending ID, it requests the purchase list so the get-purchase
	/// callback can handle earlier purchases.
	/// </summary>
	public void CallConsume()
	{
		if (_consumeId.Length > 0)
		{
			string json_data = PlayerPrefs.GetString(_consumeId);

			if (json_data.Length > 0)
			{
				Onestore_IapCallManager.consume(json_data);
			}
		}
		else
		{
			Onestore_IapCallManager.getPurchases();
		}
	}

	#region IapCallback
	private void serviceConnectionResult(string result)
	{
	}

	private void isBillingSupportedResult(string result)
	{
	}
	/// <summary>
	/// Saves the purchase as JSON under its product ID, then calls CallConsume, which consumes only
	/// when _consumeId is set.
	/// </summary>
	private void getPurchaseSuccessResult(PurchaseData result)
	{
		PlayerPrefs.SetString(result.productId, LitJson.JsonMapper.ToJson(result));
		CallConsume();
	}

	private void getPurchaseErrorResult(string result)
	{
	}

	private void queryProductsSuccessResult(ProductDetail result)
	{}
	private void queryProductsErrorResult(string result)
	{}

	/// <summary>
	/// The caller's callback runs once and is cleared before the purchase data is parsed. The
	/// product ID then becomes the pending consume ID, and its JSON stays in PlayerPrefs until
	/// consumption succeeds.
	/// </summary>
	private void getPurchaseIntentSuccessResult(Onestore_PurchaseResponse result)
	{
		if (m_CompleteFunction != null)
		{
			m_CompleteFunction(result);
			m_CompleteFunction = null;
		}

		PurchaseData pData = JsonMapper.ToObject<PurchaseData>(result.purchaseData);
		_consumeId = pData.productId;
		PlayerPrefs.SetString(pData.productId, LitJson.JsonMapper.ToJson(pData));
	}

	/// <summary>
	/// On failure the stored callback is dropped and is never invoked for this purchase.
	/// </summary>
	private void getPurchaseIntentErrorResult(string result)
	{
		if (m_CompleteFunction != null)
		{
			m_CompleteFunction = null;
		}
	}

	/// <summary>
	/// Empties the stored record rather than deleting the key, and CallConsume treats an empty
	/// record as nothing to consume.
	/// </summary>
	private void consumeSuccessResult(PurchaseData result)
	{
		PlayerPrefs.SetString(result.productId, string.Empty);
		_consumeId = string.Empty;
	}

	/// <summary>
	/// Clears the pending ID but keeps the stored JSON, so the next CallConsume goes through
	/// getPurchases instead.
	/// </summary>
	private void consumeErrorResult(string result)
	{
		_consumeId = string.Empty ;
	}

	private void manageRecurringSuccessResult(PurchaseData result)
	{
	}

	private void manageRecurringErrorResult(string result)
	{
	}

	private void getLoginIntentEvent(string result)
	{
	}
	#endregion IapCallback
}
