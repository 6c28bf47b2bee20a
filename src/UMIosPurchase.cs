#if UNITY_ANDROID
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using SA.Common;
using SA.Common.Models;
using SA.Common.Pattern;

using Creatures;
using Creatures.Net;
using NorreNor;
using creatures;
using Util;

public class UMIosPurchase : UMGooglePurchase
{
	public static bool     _isIOSPurchase;
	public static int      IOS_WAIT_COLLIDER                    = 105;        //iOS 결제 잠금

	private static string _serverSeq = string.Empty;
	private static Coroutine corotine;

	#region Initialize
	public override bool IsInitializedPurchase
	{
		get {
			return Singleton<IOSInAppPurchaseManager>.Instance.IsStoreLoaded;
		}
	}

	public override void InitializePurchase() {
		switch( CreaturesConfig.serviceNation ) {
		case ServiceNations.KOR:  CreaturesConfig.marketCurrencyCode = "USD_KORIOS"; break;
		case ServiceNations.MJ:   CreaturesConfig.marketCurrencyCode = "CNY";        break;
		case ServiceNations.GODLIKE: CreaturesConfig.marketCurrencyCode = "THB";     break;
		default:                  CreaturesConfig.marketCurrencyCode = "USD";        break;
		}

	}
	#endregion

	#region Purchase
	public static void SetProductItems() {
		
		Dictionary<int, TableStoreInfoData> temp = new Dictionary<int, TableStoreInfoData>();
		temp = TableStoreInfo.GetSheet();

		foreach (TableStoreInfoData val in temp.Values) {

			switch (CreaturesConfig.serviceNation) {
			case ServiceNations.KOR:
				if (val.storeType == ShopCategory.ChargeKorGoogle) {
					Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(val.productIdForIOS);
				}
				break;
			case ServiceNations.MJ:
				if (val.storeType == ShopCategory.ChargeMJ) {
					Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(val.productIdForIOS);
				}
				break;
			case ServiceNations.GODLIKE:
				if (val.storeType == ShopCategory.ChargeGL) {
					Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(val.productIdForIOS);
				}
				break;
			default:
				if (val.storeType == ShopCategory.ChargeGlobal) {
					Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(val.productIdForIOS);
				}
				break;
			}
				
		}

		

		IOSInAppPurchaseManager.OnStoreKitInitComplete   += OnStoreKitInitComplete;
		IOSInAppPurchaseManager.OnTransactionComplete    += OnTransactionComplete;

		Singleton<IOSInAppPurchaseManager>.Instance.LoadStore(false);

		LOG.DebugLog(" >>> UMIosPurchase Initialize()");
	} //넘어오는 데이터 형식별로 상품키를 등록. 
	public override void PurchaseGood(int storeTableId, int eventId) 
	{
		LOG.DebugLog(" >>> PurchaseGood() : " + storeTableId);
		Request req            = new Request();
		req.buy_item_info      = new Request.BuyItemInfo();
		req.buy_item_info.shop_data_id = PurchaseManager.lastPurchaseItemNo;
		req.buy_item_info.popup_seq    = PurchaseManager.lastPopupSeq;
		req.buy_item_info.store_code   = StoreCode.IOS;
		if(StorageUser.instance.substacnePackageEventId > -1 && TableShop.GetItem(PurchaseManager.lastPurchaseItemNo) == ItemType.SubstancePackageItem) {
			req.buy_item_info.event_id = StorageUser.instance.substacnePackageEventId;
		} else if(eventId > 0) {
			req.buy_item_info.event_id = eventId;
		}
		
		GameNetHandler_Clone.instance.Send(C2S_Command.GET_PURCHASE_INFO, req, ResponsePurchaseInfo, true, EncryptionMode.kNone);		
	}	

	private void ResponsePurchaseInfo(Response msg) {

		LOG.DebugLog(" >>> ResponsePurchaseInfo()");

		if(msg == null) {
			LOG.DebugLog(" Err> ResponsePurchaseInfo () : msg is null");
			return;
		}
		
		ErrorCode resultCode = (ErrorCode)msg.error_code;
		if(resultCode == ErrorCode.kSuccess) {
			_serverSeq = msg.purchase_txn_id;
			int storeTableId = TableShop.GetStoreTableId(PurchaseManager.lastPurchaseItemNo);
			if(0 >= GetPriceAmount(TableStoreInfo.GetPriceTierNo(storeTableId))) {
				LOG.DebugLog(" Err> iOS PurchaseGood () : Amount less 1. storeTableId:" + storeTableId);
				return;
			}
			
			WaitCollider.Open(IOS_WAIT_COLLIDER);
			_isIOSPurchase = true;
			string productId = TableStoreInfo.GetProductIdForIOS(storeTableId);
			Singleton<IOSInAppPurchaseManager>.Instance.BuyProduct( productId );

			LOG.DebugLog(" >>> BuyProduct");
		}
		else {
			LOG.DebugLog(" Err> ResponsePurchaseInfo () : " + resultCode);
			string ed;
			switch(resultCode) {
			case ErrorCode.kFieldMissing     : ed = "Error : Field Missing"; break;
			case ErrorCode.kInvalidShopItemID: ed = "Error : Invalid ShopItem"; break;
			case ErrorCode.kCannotBought     : ed = "Error : Cannot Bought"; break;
			default:             ed = "Error : Unknown"; break;
			}
			GlobalSystemPopup.OpenPopup(true);
			GlobalSystemPopup.SetPopup("!", ed, false);
		}
	}
	
	private static void ValidationPurchase(string resultReceipt) {

		LOG.DebugLog(" >>> ValidationPurchase()");
		
		string sendUrl = string.Empty;

		string naionStr = "kor_payment";
		
		switch (CreaturesConfig.serviceNation) {

		case ServiceNations.KOR:
			naionStr = "kor_payment";
			break;
		case ServiceNations.GODLIKE:
			naionStr = "gl_payment";
			break;
		case ServiceNations.Global:
			naionStr = "global_payment";
			break;
		case ServiceNations.MJ:
			naionStr = "mj_payment";
			break;
		}

		string Http = ".php";
		if( AccountInfo.instance._serverIndex == 1 ) {
			Http = "2.php";
		}
		switch( CreaturesConfig.serviceNation ) {

		case ServiceNations.Global:
		case ServiceNations.KOR:
			switch( CreaturesConfig._connectTarget ) {
			case ConnectTarget.develop:   sendUrl = "http://203.0.113.10/" + naionStr + "/apple_verify-kor_dev" + Http; break;
			case ConnectTarget.qc:        sendUrl = "http://qc-web.kr-payment.example:30577/" + naionStr + "/apple_verify-kor_qc" + Http; break;
			case ConnectTarget.live:      sendUrl = "http://live-web.kr-payment.example/" + naionStr + "/apple_verify-kor_live" + Http; break;
			}
			break;
		case ServiceNations.MJ:
			switch( CreaturesConfig._connectTarget ) {
			case ConnectTarget.develop:   sendUrl = "http://verify1.cn-payment.example/" + naionStr + "/apple_verify_test.php"; break;
			case ConnectTarget.qc:        sendUrl = "http://verify1.cn-payment.example/" + naionStr + "/apple_verify_audit.php"; break;
			case ConnectTarget.live:      sendUrl = "http://verify4.cn-payment.example/" + naionStr + "/apple_verify.php"; break;
			}
			break;
		case ServiceNations.GODLIKE:
			switch( CreaturesConfig._connectTarget ) {
			case ConnectTarget.develop:   sendUrl = "http://172.27.30.100/" + naionStr + "/apple_verify-gl_test" + Http; break;
			case ConnectTarget.qc:        sendUrl = "http://qc.th-payment.example/" + naionStr + "/apple_verify-gl_qc" + Http; break;
			case ConnectTarget.live:      sendUrl = "http://live.th-payment.example/" + naionStr + "/apple_verify-gl_live" + Http; break;
			}
			break;
		}
		
		LOG.DebugLog(" >>> Receipt : " + resultReceipt);
		
		Dictionary<string, string> parameters;
		parameters = new Dictionary<string, string> {
			{"seq",      _serverSeq },
			{"receipt",  resultReceipt }
		};
		HTTPHandler.instance.Post(100, sendUrl, parameters);

		LOG.DebugLog(" >>> Post()");
	}
	#endregion
	
	#region Callback

	private static void OnStoreKitInitComplete(Result result) {
		IOSInAppPurchaseManager.OnStoreKitInitComplete -= OnStoreKitInitComplete;
		
		if(result.IsSucceeded) {
			int avaialbaleProductsCount = 0;
			foreach(IOSProductTemplate tpl in Singleton<IOSInAppPurchaseManager>.Instance.Products) {
				if(tpl.IsAvaliable) {
					avaialbaleProductsCount ++;
				}
			}
			LOG.DebugLog("StoreKit Init Succeeded Available products count: " + avaialbaleProductsCount);
		} else {
			LOG.DebugLog("StoreKit Init Failed / Error code: " + result.Error.Code + "\nError description:" + result.Error.Message);
		}
	}
	
	private static void OnTransactionComplete(IOSStoreKitResult result) {
		LOG.DebugLog("OnTransactionComplete: " + result.ProductIdentifier);
		LOG.DebugLog("OnTransactionComplete: state: " + result.State);

		switch(result.State) {
		case InAppPurchaseState.Purchased:
		case InAppPurchaseState.Restored:

			IGAWorks.AdBrix_Purchasing(PurchaseManager.lastPurchaseItemNo);
			if( null != corotine ) {
				StaticCoroutine.DoStopCoroutine( corotine );
			}
			corotine = StaticCoroutine.DoCoroutine( DelayRetrieveReceipt() );
			break;
		case InAppPurchaseState.Deferred:
			break;
		case InAppPurchaseState.Failed:
			LOG.DebugLog("Transaction failed with error, code: " + result.Error.Code);
			LOG.DebugLog("Transaction failed with error, description: " + result.Error.Message);
			WaitCollider.Close(IOS_WAIT_COLLIDER);
			_isIOSPurchase = false;
			
			if( result.Error.Code == 4 ) {

				InstancePopup.OpenAndSetPopup("FailedPayment", true, 3f );
			}
			break;
		}
		

		if(result.State == InAppPurchaseState.Failed) {
			LOG.DebugLog("Transaction Failed / Error code: " + result.Error.Code + "\nError description:" + result.Error.Message);
		} else {
			LOG.DebugLog("Store Kit Response / product: " + result.ProductIdentifier + " state: " + result.State);
		}
	}

	private static IEnumerator DelayRetrieveReceipt() {

		yield return new WaitForSeconds( 1.5f );
		ISN_Security.OnReceiptLoaded += OnReceiptLoaded;
		Singleton<ISN_Security>.Instance.RetrieveLocalReceipt();
	}

	private static void OnReceiptLoaded(ISN_LocalReceiptResult result) {
		
		LOG.DebugLog("OnReceiptLoaded()");
		
		ISN_Security.OnReceiptLoaded -= OnReceiptLoaded;
		
		if(result.Receipt != null) {
			ValidationPurchase(result.ReceiptString);
		} else {
			ISN_Security.OnReceiptRefreshComplete += OnReceiptRefreshComplete;
			Singleton<ISN_Security>.Instance.StartReceiptRefreshRequest();
		}
	}
	
	private static void OnReceiptRefreshComplete(SA.Common.Models.Result res) {
		LOG.DebugLog("OnReceiptRefreshComplete()");
		ISN_Security.OnReceiptRefreshComplete -= OnReceiptRefreshComplete;
		
		if(res.IsSucceeded) {
			LOG.DebugLog("res.IsSucceede : true");
			ISN_Security.OnReceiptLoaded += OnReceiptLoaded;
			Singleton<ISN_Security>.Instance.RetrieveLocalReceipt();
		} else {
			WaitCollider.Close(IOS_WAIT_COLLIDER);
			_isIOSPurchase = false;
			InstancePopup.OpenAndSetPopup("FailedPayment", true, 3f );
		}
	}
	#endregion
}
#endif
