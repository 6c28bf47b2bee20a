/*
 * Google Play purchase module built on the UM_ and AndroidInAppPurchaseManager billing clients.
 * InitializePurchase sets the currency and public key, registers the product and handlers, then
 * connects. When the connection succeeds, the product details are retrieved, and every purchase in
 * the inventory is then consumed. PurchaseGood asks the game server for purchase info. The reply
 * stores the transaction id in the static _server_seq and launches the Google purchase.
 * OnProductPurchased then posts that sequence with the order id, SKU and token to a verify URL.
 * The static _server_seq and PurchaseManager's last selection are the state shared between these
 * steps.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Creatures;
using creatures;

// @edit : Unigin 으로 인앱 결제 처리를 하는 구조체
public class UMGooglePurchase : IPurchase
{
	// 서버에 보낼 번호
    public static string _server_seq = string.Empty;

	public UMGooglePurchase()
	{

	}

	public override bool IsInitializedPurchase
	{
		get
		{
			// Stays false until the Connect call below completes on the billing client.
			return UM_InAppPurchaseManager.Client.IsConnected;
		}
	}

	// 유니티 마켓 초기화
	public override void InitializePurchase()
	{

		// @edit : 서버에서 받아온 강제 통화 설정
		switch(CreaturesConfig.serviceNation)
		{
		// Currency is KRW for KOR, THB for GODLIKE and USD otherwise, though GetPriceAmount always
		// reads the KRW price column.
		case ServiceNations.KOR:
			CreaturesConfig.marketCurrencyCode = "KRW";
			break;
		case ServiceNations.GODLIKE:
			CreaturesConfig.marketCurrencyCode = "THB";
			break;
		default:
			CreaturesConfig.marketCurrencyCode = "USD";
			break;
		}


		// @edit : 배포 버전에 따른 구글 퍼블릭 키 변경
		if(CreaturesConfig.serviceNation == ServiceNations.KOR )
		{
			// The public key is set only for KOR, GODLIKE and Global, and other nations leave the
			// setting as it was.
			AndroidNativeSettings.Instance.base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY_KOR";
		}
		else if(CreaturesConfig.serviceNation == ServiceNations.GODLIKE )
		{
			AndroidNativeSettings.Instance.base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY_GL";
		}
		else if(CreaturesConfig.serviceNation == ServiceNations.Global )
		{
			AndroidNativeSettings.Instance.base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY_GLOBAL";
		}


		// @edit : 구글 마켓 아이템
		AndroidInAppPurchaseManager.Client.AddProduct("creatures_item_000");
		
		// The handlers are attached before Connect so the connection event reaches them.
		// OnBillingConnectFinishedAction removes itself after the first event, while
		// OnConnectFinished stays attached.
		UM_InAppPurchaseManager.Client.OnServiceConnected += OnConnectFinished;

		UM_InAppPurchaseManager.Client.OnServiceConnected += OnBillingConnectFinishedAction;
		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;	// 구글 마켓 - 구매 후 처리 핸들러 등록

		UM_InAppPurchaseManager.Client.Connect();
	}

	// @edit : 구매 후 구매 정보 검증 칠 서버로 보냄
	private static void OnProductPurchased(BillingResult result)
	{

		// A failed billing result is ignored, with no popup and no post.
		if (result.IsSuccess) 
        {
			IGAWorks.AdBrix_Purchasing(PurchaseManager.lastPurchaseItemNo);
			string url = string.Empty;
			
			// GODLIKE uses gl_payment, Global uses global_payment, and any other nation keeps
			// kor_payment.
			string market = "kor_payment";
			switch(CreaturesConfig.serviceNation)
			{
			case ServiceNations.KOR:
				market = "kor_payment";
				break;
			case ServiceNations.GODLIKE:
				market = "gl_payment";
				break;
			case ServiceNations.Global:
				market = "global_payment";
				break;
			}

			string domain_server = ".php";
			// Server index 1 switches the script suffix to "2.php", e.g.
			// google_verify-kor_live2.php.
			if(AccountInfo.instance._serverIndex == 1)
			{
				domain_server = "2.php";
			}

			// Only KOR and GODLIKE build a URL. For Global or an unmatched connect target, url
			// stays empty and the method returns below without posting.
			switch(CreaturesConfig.serviceNation)
			{
			case ServiceNations.KOR:
				switch(CreaturesConfig._connectTarget)
				{
				case ConnectTarget.develop:
					url = "http://203.0.113.10/" + market + "/google_verify-kor_dev" + domain_server;
					break;
				case ConnectTarget.qc:
					url = "http://qc-web.example:30577/" + market + "/google_verify-kor_qc" + domain_server;
					break;
				case ConnectTarget.live:
					url = "http://live-web.example/" + market + "/google_verify-kor_live" + domain_server;
					break;
				}
				break;
			case ServiceNations.GODLIKE:
				switch(CreaturesConfig._connectTarget)
				{
				case ConnectTarget.develop:
					url = "http://172.27.30.100/" + market + "/google_verify-gl_test" + domain_server;
					break;
				case ConnectTarget.qc:
					url = "http://test1.gl.example/" + market + "/google_verify-gl_qc" + domain_server;
					break;
				case ConnectTarget.live:
					url = "http://logdb1.gl.example/" + market + "/google_verify-gl_live" + domain_server;
					break;
				}
				break;
			}

			if(url == String.Empty)
				return;
			
			// This handler is static, so it reads the sequence that ResponsePurchaseInfo stored in
			// _server_seq for the current purchase.
			Dictionary<string, string> postArgs = new Dictionary<string, string>()
			{	

				{ "seq", UMGooglePurchase._server_seq },
				{ "orderId", result.Purchase.OrderId },
				{ "productId", result.Purchase.SKU },
				{ "purchaseToken", result.Purchase.Token },
			};
			HTTPHandler.instance.Post( 100, url, postArgs );

		} 
	}

	//==========================================================================================
	// @edit : 인앱 결제 전 서버에 현재 구매 정보 요청
	//==========================================================================================
	public override void PurchaseGood(int storeTableId, int eventId)
	{
		Request request = new Request();
		request.buy_item_info = new Request.BuyItemInfo();
		// Item number and popup sequence come from PurchaseManager's last selection, not from
		// storeTableId.
		request.buy_item_info.shop_data_id = PurchaseManager.lastPurchaseItemNo;
		request.buy_item_info.popup_seq = PurchaseManager.lastPopupSeq;
		request.buy_item_info.store_code = StoreCode.GOOGLE;


		// @edit : 재화팩 이벤트인 경우
		if(StorageUser.instance.substacnePackageEventId > -1 && TableShop.GetItem(PurchaseManager.lastPurchaseItemNo) == ItemType.SubstancePackageItem)
		{
			// A substance-package event takes precedence, and eventId is used only when it is
			// above 0.
			request.buy_item_info.event_id = StorageUser.instance.substacnePackageEventId;
		}
		else if(eventId > 0) //  @edit : 기획전 이벤트인 경우
		{
			request.buy_item_info.event_id = eventId;
		}

		NetSingleton<GameNetHandler_Clone>.instance.Send(C2S_Command.GET_PURCHASE_INFO, request, ResponsePurchaseInfo);
	}
	

	//==========================================================================================
	// @edit : 이벤트 카드 구매 실패시 에러 확인 및 정상 인 경우 구매 처리
	//==========================================================================================
	private void ResponsePurchaseInfo(Response msg)
	{
		if(msg == null)
			return;
		ErrorCode nRes = (ErrorCode)msg.error_code;
		
		if(nRes == ErrorCode.kNone)
		{
			//----------------------------------------------------------------
			// success
			//----------------------------------------------------------------
			_server_seq = msg.purchase_txn_id;
			// _server_seq is overwritten before the price check, so it holds the newest
			// transaction id even if the flow stops below.
			int numberShopId = TableShop.GetStoreTableId(PurchaseManager.lastPurchaseItemNo);
			string productID = ServiceModule.GetProductID(numberShopId);

			int priceTierId = TableStoreInfo.GetPriceTierNo(numberShopId);
			int priceAmount = GetPriceAmount(priceTierId);

			// A KRW price below 1 ends the flow without launching the store purchase.
			if(priceAmount < 1)
			{
				return;
			}

			// The outcome arrives through ActionProductPurchased, which was wired to
			// OnProductPurchased in InitializePurchase.
			AndroidInAppPurchaseManager.Client.Purchase(productID);
			
			
		}
		else
		{
			//----------------------------------------------------------------
			// error
			//----------------------------------------------------------------
			string popup_message;
			// Three error codes get specific text, and any other code shows "Error : Unknown".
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
	// @edit : 연결 완료 처리
	//==========================================================================================
	private void OnConnectFinished(UM_BillingConnectionResult result)
	{
		// The retrieve handler is attached only on a successful connection, before the details
		// request is made.
		if(result.isSuccess)
		{
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
			AndroidInAppPurchaseManager.Client.RetrieveProducDetails();
		}
	}

	//==========================================================================================
	// @edit : 13회 이상 소모 실패시 재설치 필요 상태 해결
	// @brief : 숨겨진 아이템 리스트에 구매 완료 처리
	//==========================================================================================
	public static void ReSet()
	{
		// The loop then walks the inventory as it stands at that moment and consumes each product
		// the inventory marks as purchased.
		AndroidInAppPurchaseManager.Client.RetrieveProducDetails();

		foreach(GoogleProductTemplate tp in AndroidInAppPurchaseManager.Client.Inventory.Products)
			{
				if(AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(tp.SKU))
				{
					AndroidInAppPurchaseManager.Client.Consume(tp.SKU);
				}
			}
	}
	
	//==========================================================================================
	// @edit : 구매 완료 처리
	//==========================================================================================
	private void OnPurchaseFlowFinishedAction(UM_PurchaseResult result)
	{
	}

	//==========================================================================================
	// @edit : 연결 완료 시 핸들러 해제
	//==========================================================================================
	private void OnBillingConnectFinishedAction(UM_BillingConnectionResult result)
	{
		// Detaches itself so it handles only the first connection event.
		UM_InAppPurchaseManager.Client.OnServiceConnected -= OnBillingConnectFinishedAction;
	}

	//==========================================================================================
	// @edit : 소모 품 구매 목록 확인
	//==========================================================================================
	private static void OnRetrieveProductsFinised(BillingResult result)
	{
        // @edit : 구매 실패
		if(!result.IsSuccess) return;
			
		// Every purchase found in the inventory is consumed, so consumable items left unconsumed
		// become purchasable again.
		for(int i = 0; i < AndroidInAppPurchaseManager.Client.Inventory.Purchases.Count; i++)
		{
			string SKU = AndroidInAppPurchaseManager.Client.Inventory.Purchases[i].SKU;
			AndroidInAppPurchaseManager.Client.Consume(SKU);
		}
	}

	//==========================================================================================
	// @edit : 각 현재 사용하는 국가 통화에 따른 금액 처리
	//==========================================================================================
	public Int32 GetPriceAmount(int tierId)
	{
		// Reads the KRW column for every nation. Convert.ToInt32 rounds to nearest (ties to even),
		// e.g. 2500.5 becomes 2500.
		float priceCost = TableTierPrice.GetCurrencyKRW(tierId);
		int price_amount = Convert.ToInt32(priceCost);
		
		return price_amount;
	}



}
