/*
 * Purchase module for One Store. PurchaseGood asks the game server for purchase info with the SK
 * store code. On success, ResponsePurchaseInfo starts the One Store payment, passing the server's
 * transaction id, with CompleteFunction as the completion callback. CompleteFunction parses the
 * returned purchase JSON and posts the order id, a test flag and the purchase id to a verify URL.
 * That URL is built from the service nation, the server index and the connect target. Errors from
 * the pre-purchase reply are shown as a system popup.
 */
using UnityEngine;
using System;
using System.Reflection;

using Creatures;
using creatures;

using System.Collections.Generic;
using System.Linq;
using LitJson;

using OneStore;

//===========================================================================================
//@brief : 원스토어 인앱 결제 구매 모듈
//===========================================================================================
public class OnePurchase : IPurchase
{
	
	public OnePurchase()
	{

	}

	//==========================================================================================
	// @edit : 원스토어 초기화
	//==========================================================================================
	public override void InitializePurchase()
	{
		// @edit : 서버에서 받아온 강제 통화 설정
		switch(CreaturesConfig.serviceNation)
		{
		// KOR gets KRW and every other nation gets USD, but GetPriceAmount here always reads the
		// KRW price column.
		case ServiceNations.KOR:
			CreaturesConfig.marketCurrencyCode = "KRW";
			break;
		default:
			CreaturesConfig.marketCurrencyCode = "USD";
			break;
		}
	}

	//==========================================================================================
	// @edit : 원스토어 초기화 상태
	//==========================================================================================
	public override bool IsInitializedPurchase
	{
		get
		{
			// Reports initialized at all times, because no connection is made here.
			return true;
		}
	}

	//==========================================================================================
	// @edit : 원스토어 인앱 결제
	//==========================================================================================
	public override void PurchaseGood(int storeTableId, int eventId)
	{
		Request request = new Request();
		request.buy_item_info = new Request.BuyItemInfo();
		// Item number and popup sequence are taken from PurchaseManager's last selection, not from
		// storeTableId.
		request.buy_item_info.shop_data_id = PurchaseManager.lastPurchaseItemNo;
		request.buy_item_info.popup_seq = PurchaseManager.lastPopupSeq;
		request.buy_item_info.store_code = StoreCode.SK;

		// @edit : 재화팩 이벤트인 경우
		if(StorageUser.instance.substacnePackageEventId > -1 && TableShop.GetItem(PurchaseManager.lastPurchaseItemNo) == ItemType.SubstancePackageItem)
		{
			// A substance-package event wins over eventId, and eventId is used only when it is
			// above 0.
			request.buy_item_info.event_id = StorageUser.instance.substacnePackageEventId;
		}
		else if( eventId > 0 ) // @edit : 기획전 이벤트인 경우
		{
			request.buy_item_info.event_id = eventId;
		}

		// The reply goes to ResponsePurchaseInfo.
		NetSingleton<GameNetHandler_Clone>.instance.Send(C2S_Command.GET_PURCHASE_INFO, request, ResponsePurchaseInfo);
	}


	//==========================================================================================
	// @edit : 인앱결제 구매 성공 처리
	//==========================================================================================
	private void CompleteFunction( Onestore_PurchaseResponse _strParam )
	{
		IGAWorks.AdBrix_Purchasing(PurchaseManager.lastPurchaseItemNo);

	    // purchaseData is a JSON string. Its orderId becomes the posted txid, and its purchaseId
	    // is sent as well.
	    PurchaseData data = JsonMapper.ToObject<PurchaseData>(_strParam.purchaseData);
		string strTX_ID = data.orderId; 
		string strReceipt = _strParam.signature; 
		string url = string.Empty;

		// Nations other than KOR and Global keep the kor_payment default.
		string market = "kor_payment";
		switch(CreaturesConfig.serviceNation)
		{
		case ServiceNations.KOR:
			market = "kor_payment";
			break;
		case ServiceNations.Global:
			market = "global_payment";
			break;
		}
		
		string domain_server = ".php";

		// Server index 1 switches the script suffix to "2.php". For example, on live KOR the URL
		// ends in kor_payment/onestore_verify-kor_live2.php.
		if(AccountInfo.instance._serverIndex == 1)
		{
			domain_server = "2.php";
		}

		switch(CreaturesConfig._connectTarget)
		{
		case ConnectTarget.develop:
			url = "http://203.0.113.10/" + market + "/onestore_verify-kor_dev" + domain_server;
			break;
		case ConnectTarget.qc:
			url = "http://qc-web.example:30577/" + market + "/onestore_verify-kor_qc" + domain_server;
			break;
		case ConnectTarget.live:
			url = "http://live-web.example/" + market + "/onestore_verify-kor_live" + domain_server;
			break;
		}

		// A purchaseId containing "SANDBOX" is flagged to the server as a test purchase.
		string test = "false";
		if(data.purchaseId.Contains("SANDBOX"))
		{
			test = "true";
		}

		// A connect target without a case leaves url empty, and nothing is posted.
		if(url == String.Empty)
			return;

		Dictionary<string, string> postArgs = new Dictionary<string, string>()
		{	

			{ "txid", strTX_ID },
			{ "test", test },
			{ "purchaseId", data.purchaseId },
		};

		
		HTTPHandler.instance.Post( 100, url, postArgs );

		

	}

	//==========================================================================================
	// @edit : 원스토어 인앱 결제 전 구매 정보 응답 처리
	//==========================================================================================
	private void ResponsePurchaseInfo( Response msg )
	{ 
		// A null reply returns without any popup.
		if ( msg == null)
			return;
		ErrorCode nRes = (ErrorCode)msg.error_code;
		
		if (nRes == ErrorCode.kNone)
		{
			//----------------------------------------------------------------
			// success
			//----------------------------------------------------------------
			string txn_id = msg.purchase_txn_id;
			string mySns_ID = AccountInfo.instance.mySnsID;

			int numberShopId = TableShop.GetStoreTableId( PurchaseManager.lastPurchaseItemNo );
			string productID = ServiceModule.GetProductID( numberShopId );
			
			int priceTierId = TableStoreInfo.GetPriceTierNo( numberShopId );
			int priceAmount = GetPriceAmount( priceTierId );

			// A KRW price below 1 ends the flow before the store payment is requested.
			if( priceAmount < 1 )
				return;
			
			// The server's transaction id is handed to the store request, and CompleteFunction
			// receives the store's result.
			OneStoreIapManager.GetInstance.CallPaymentRequest( productID, txn_id, CompleteFunction );
			
			
		}
		else
		{
			//----------------------------------------------------------------
			// error
			//----------------------------------------------------------------
			string popup_message;
			// Error codes map to fixed messages, and unlisted codes show "Error : Unknown".
			switch(nRes)
			{
			case ErrorCode.kFieldMissing:
				popup_message = "Error : Field Missing";
				break;
			case ErrorCode.kInvalidShopItemID:
				popup_message = "Error : Invalid ShopItem";
				
				break;
			case ErrorCode.kCannotBought:
				popup_message = "Error : Cannot Bought";
				break;
			default:
				popup_message = "Error : Unknown";
				break;
			}
			
			GlobalSystemPopup.OpenPopup(true);
			GlobalSystemPopup.SetPopup("!", popup_message, false);
		}
		
	}

	//==========================================================================================
	// @edit : 로컬 화폐에 따른 환율 변경
	//==========================================================================================
	private Int32 GetPriceAmount( int tierId )
	{
		// The KRW column is read whatever marketCurrencyCode holds, and Convert.ToInt32 rounds to
		// nearest, e.g. 1099.6 becomes 1100.
		float priceCost = TableTierPrice.GetCurrencyKRW( tierId );
		int price_amount = Convert.ToInt32( priceCost );
		return price_amount;
	}
}
