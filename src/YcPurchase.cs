/*
 * Purchase backend for TWD or USD builds. It first asks the game server for a transaction id. On
 * success it hands the product id, whole-unit price, transaction id and a server callback address
 * to a native pay call through AndroidProxy. PurchaseGood builds the request from
 * PurchaseManager's last item and popup sequence, and ResponsePurchaseInfo reads that item again,
 * so both values must stay unchanged until the reply arrives. Server errors show a system popup.
 */
using UnityEngine;
using System;
using Creatures;
using Creatures.Net;
using NorreNor;
using creatures;
using ANMiniJSON;

public class YcPurchase : IPurchase {

	public static readonly int YC_PAY_PROC_COLLIDER_KEY = 20003; //YC 결제 잠금

	public override bool IsInitializedPurchase {
		get {
			return true;
		}
	}
	
	public override void InitializePurchase() {

		switch( CreaturesConfig.serviceNation ) {
		case ServiceNations.TWN:
		case ServiceNations.PG:  CreaturesConfig.marketCurrencyCode = "TWD"; break;
		default: CreaturesConfig.marketCurrencyCode = "USD";                   break;
		}
		
	}

	public override void PurchaseGood(int storeTableId, int eventId) {
		RequestPurchaseInfo(PurchaseManager.lastPurchaseItemNo, PurchaseManager.lastPopupSeq, eventId);
	}

	private void RequestPurchaseInfo(int shop_data_id, int popup_seq, int eventId) {
		
		Request req            = new Request();
		req.buy_item_info      = new Request.BuyItemInfo();
		req.buy_item_info.shop_data_id = shop_data_id;
		req.buy_item_info.popup_seq    = popup_seq;
		// A substance-package item takes the stored package event id whenever that id is 0 or
		// more, overriding the eventId argument; otherwise eventId is sent only when positive.
		if(StorageUser.instance.substacnePackageEventId > -1 && TableShop.GetItem(shop_data_id) == ItemType.SubstancePackageItem) {
			req.buy_item_info.event_id = StorageUser.instance.substacnePackageEventId;
		} else if(eventId > 0) {
			req.buy_item_info.event_id = eventId;
		}
		// Store code follows the runtime platform: Android sends GOOGLE, anything else sends IOS.
		if(Application.platform == RuntimePlatform.Android) {
			req.buy_item_info.store_code   = StoreCode.GOOGLE;
		}
		else {
			req.buy_item_info.store_code   = StoreCode.IOS;
		}
		GameNetHandler_Clone.instance.Send(C2S_Command.GET_PURCHASE_INFO, req, ResponsePurchaseInfo, true, EncryptionMode.kNone);
	}
	
	private void ResponsePurchaseInfo(Response msg) {
		
		if(msg == null) 
			return;

		ErrorCode resultCode = (ErrorCode)msg.error_code;
		if(resultCode == ErrorCode.kSuccess) {

			string txn_id      = msg.purchase_txn_id;
			string user_sn_str = AccountInfo.instance.mySnsID;
			
			int storeTableId = TableShop.GetStoreTableId(PurchaseManager.lastPurchaseItemNo);
			string pID = ServiceModule.GetProductID(storeTableId);
			int tierId = TableStoreInfo.GetPriceTierNo(storeTableId);
			int amount = GetPriceAmount(tierId);
			
			// An amount below 1 stops silently, before the wait collider opens.
			if( amount < 1 )
				return;
			
			// Defaults to the test callback; the live and qc targets each replace it, so develop
			// and any other target keep the test address.
			string callBackURL = "http://test.tw-payment.example/pg_payment/purchase_callback_test.php";
			if(CreaturesConfig._connectTarget == ConnectTarget.live)
			    callBackURL = "http://live.tw-payment.example/pg_payment/purchase_callback.php";
			else if(CreaturesConfig._connectTarget == ConnectTarget.qc)
			    callBackURL = "http://test.tw-payment.example/pg_payment/purchase_callback.php";

			// Blocks input under YC_PAY_PROC_COLLIDER_KEY before the native pay call.
			WaitCollider.Open(YC_PAY_PROC_COLLIDER_KEY);
			AndroidProxy.Call("YCPay", pID, amount, txn_id, callBackURL);
		}
		else {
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

	private int GetPriceAmount(int tierId)
	{
		float amount = 0;
		if(Creatures.CreaturesConfig.marketCurrencyCode.Equals("TWD")) {
			amount = (float)TableTierPrice.GetCurrencyTWD(tierId);
		}
		else {
			amount = (float)TableTierPrice.GetCurrencyUSD(tierId);
		}
		// Rounds to nearest with ties to even, e.g. 4.99 USD becomes 5, while 0.4 becomes 0 and is
		// rejected by the caller.
		return Convert.ToInt32(amount);
	}
}
