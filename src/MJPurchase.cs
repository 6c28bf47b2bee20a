/*
 * Purchase module for the MJ service. InitializePurchase picks the market currency. PurchaseGood
 * sends a GET_PURCHASE_INFO request to the game server, built from PurchaseManager's last-selected
 * item and popup sequence. ResponsePurchaseInfo handles the reply. On success it looks up the
 * item's store table id, product id and price tier, and stops if the price comes out below 1.
 * Otherwise it chooses a callback URL from the connect target and opens a wait collider keyed by
 * MJ_PAY_PROC_COLLIDER_KEY. On an error code it shows a system popup instead.
 */
using UnityEngine;
using System;

using NorreNor;

using Creatures;
using creatures;
//===========================================================================================
//@brief : 맘 인앱 결제 구매 모듈
//===========================================================================================
public class MJPurchase : IPurchase
{

	/// <summary>
	/// Key passed to WaitCollider.Open once the pre-purchase reply succeeds.
	/// </summary>
	public static readonly int MJ_PAY_PROC_COLLIDER_KEY = 20003;	

	public MJPurchase()
	{

	}

	//==========================================================================================
	// @edit : 맘 초기화
	//==========================================================================================
	public override void InitializePurchase()
	{
		// @edit : 서버에서 받아온 강제 통화 설정
		switch(CreaturesConfig.serviceNation)
		{
		// Only the MJ nation gets CNY, and every other nation falls back to USD. GetPriceAmount
		// reads this code to choose the price column, so this must run first, which the base
		// constructor guarantees.
		case ServiceNations.MJ:
			CreaturesConfig.marketCurrencyCode = "CNY";
			break;
		default:
			CreaturesConfig.marketCurrencyCode = "USD";
			break;
		}
	}

	//==========================================================================================
	// @edit : 맘 초기화 상태
	//==========================================================================================
	public override bool IsInitializedPurchase
	{
		get
		{
			// Reports initialized at all times, because this module has no connection step.
			return true;
		}
	}

	//==========================================================================================
	// @edit : 맘 인앱 결제
	//==========================================================================================
	public override void PurchaseGood(int storeTableId, int eventId)
	{

		// The item number and popup sequence come from PurchaseManager's last-selected values,
		// which must be set before this call.
		RequestPurchaseInfo(PurchaseManager.lastPurchaseItemNo, PurchaseManager.lastPopupSeq, eventId);
	}

	//==========================================================================================
	// @edit : 실제 인앱 결제로 가기 전 결제 전 서버로 구매 요청
	//==========================================================================================
	private void RequestPurchaseInfo(int shop_data_id, int popup_seq, int eventId)
	{
		Request request = new Request();
		request.buy_item_info = new Request.BuyItemInfo();
		request.buy_item_info.shop_data_id = shop_data_id;

		request.buy_item_info.popup_seq = popup_seq;
		// @edit : 재화팩 이벤트인 경우
		if(StorageUser.instance.substacnePackageEventId > -1 && TableShop.GetItem(shop_data_id) == ItemType.SubstancePackageItem)
		{
			request.buy_item_info.event_id = StorageUser.instance.substacnePackageEventId;
		} else // @edit : 기획전 이벤트인 경우
		if(eventId > 0)
		{
			request.buy_item_info.event_id = eventId;
		}
		
		// Every non-Android platform is tagged with the IOS store code.
		if(Application.platform == RuntimePlatform.Android)
		{
			request.buy_item_info.store_code = StoreCode.GOOGLE;
		}
		else
		{
			request.buy_item_info.store_code = StoreCode.IOS;
		}

		// The server reply is delivered to ResponsePurchaseInfo as the callback.
		NetSingleton<GameNetHandler_Clone>.instance.Send(C2S_Command.GET_PURCHASE_INFO, request, ResponsePurchaseInfo);
	}
	

	//==========================================================================================
	// @edit : 결제 전 서버에 구매 요청 후 결과 수신
	//==========================================================================================
	private void ResponsePurchaseInfo(Response msg)
	{
		// A null reply ends the flow silently, with no popup.
		if(msg == null)
			return;
		ErrorCode nRes = (ErrorCode)msg.error_code;
	
		if(nRes == ErrorCode.kNone)
		{
			//----------------------------------------------------------------
			// success
			//----------------------------------------------------------------
			string txn_id = msg.purchase_txn_id;
			string mySns_ID = AccountInfo.instance.mySnsID;

			// The shop item number is mapped to its store table id, and that id then yields the
			// product id and the price tier.
			int numberShopId = TableShop.GetStoreTableId(PurchaseManager.lastPurchaseItemNo);
			string title = TableShop.GetProductName(PurchaseManager.lastPurchaseItemNo);
			string productID = ServiceModule.GetProductID(numberShopId);

			int priceTierId = TableStoreInfo.GetPriceTierNo(numberShopId);
			int priceAmount = GetPriceAmount(priceTierId);

			// A price below 1, e.g. a tier whose price converts to 0, ends the flow without a
			// popup.
			if(priceAmount < 1)
			{
				return;
			}

			// The test endpoint is the default, and the live and qc targets replace it below.
			string url = "http://pay1.example/mj_payment/purchase_callback-mj_test.php";
			
			if(CreaturesConfig._connectTarget == ConnectTarget.live)
			{
				url = "http://pay2.example/mj_payment/purchase_callback-mj_live.php";
			}
			else if(CreaturesConfig._connectTarget == ConnectTarget.qc)
			{
				url = "http://pay1.example/mj_payment/purchase_callback-mj_audit.php";
			}

			WaitCollider.Open(MJ_PAY_PROC_COLLIDER_KEY);
		}
		else
		{
			//----------------------------------------------------------------
			// error
			//----------------------------------------------------------------
			string popup_message;
			// Only three error codes get specific text, and every other code shows "Error :
			// Unknown".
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
	// @edit : 맘 통화에 맞게 환율 수정
	//==========================================================================================
	private Int32 GetPriceAmount(int tierId)
	{
		float priceCost = 0f;
		
		if(CreaturesConfig.marketCurrencyCode.Equals("CNY"))
		{
			priceCost = TableTierPrice.GetCurrencyCNY(tierId);
		}
		else
		{
			priceCost = TableTierPrice.GetCurrencyUSD(tierId);
		}
		
		// Convert.ToInt32 rounds the float to the nearest integer (ties to even) before the
		// multiply by 100. So 12.99 becomes 13 and then 1300, and 6.5 becomes 6 and then 600.
		int price_amount = Convert.ToInt32(priceCost) * 100;
		return price_amount;
	}



}
