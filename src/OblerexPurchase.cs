/*
 * Purchase backend that asks the game server for a transaction id and then opens a native wallet
 * with the price in whole currency units. PurchaseGood sends the last selected shop item and popup
 * sequence to the server. ResponsePurchaseInfo then looks the item up again, converts its price
 * tier to an amount, and passes that amount along with the user's SNS id, the product id and a
 * JSON extra-info string to the wallet. Server errors show a system popup instead.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Creatures;
using Creatures.Net;
using NorreNor;
using creatures;
using ANMiniJSON;

public class OblerexPurchase : IPurchase {

	public override bool IsInitializedPurchase {
		get {
			// Reports ready at once; nothing has to load before buying.
			return true;
		}
	}

	public override void InitializePurchase() {

		switch( Creatures.CreaturesConfig.serviceNation ) {
		case ServiceNations.VNM:
		case ServiceNations.AUDIT: Creatures.CreaturesConfig.marketCurrencyCode = "VND"; break;
		default: Creatures.CreaturesConfig.marketCurrencyCode = "USD";                   break;
		}
		
	}

	public override void PurchaseGood(int storeTableId, int eventId) {
		// storeTableId is not used: the request is built from PurchaseManager.lastPurchaseItemNo
		// and lastPopupSeq, which must be set before this call.
		RequestPurchaseInfo(PurchaseManager.lastPurchaseItemNo, PurchaseManager.lastPopupSeq, eventId);
	}

	private void RequestPurchaseInfo(int shop_data_id, int popup_seq, int eventId) {
		
		Request req            = new Request();
		req.buy_item_info      = new Request.BuyItemInfo();
		req.buy_item_info.shop_data_id = shop_data_id;
		req.buy_item_info.popup_seq    = popup_seq;
		if(Application.platform == RuntimePlatform.Android) {
			req.buy_item_info.store_code   = StoreCode.GOOGLE;
		}
		else {
			req.buy_item_info.store_code   = StoreCode.IOS;
		}
		if(eventId > 0) {
			req.buy_item_info.event_id = eventId;
		}
		GameNetHandler_Clone.instance.Send(C2S_Command.GET_ZALO_PURCHASE_INFO, req, ResponsePurchaseInfo, true, EncryptionMode.kNone);

	}
	
	private void ResponsePurchaseInfo(Response msg) {
		
		if(msg == null) 
			return;

		ErrorCode resultCode = (ErrorCode)msg.error_code;
		if(resultCode == ErrorCode.kSuccess) {

			string txn_id      = msg.zalo_purchase_txn_id.ToString();
			string user_sn_str = AccountInfo.instance.mySnsID;
			
			// Reads lastPurchaseItemNo again, so it must not change between the request and the
			// reply.
			int storeTableId = TableShop.GetStoreTableId(PurchaseManager.lastPurchaseItemNo);
			string pID = ServiceModule.GetProductID(storeTableId);
			int tierId = TableStoreInfo.GetPriceTierNo(storeTableId);
			int amount = GetPriceAmount(tierId);

			// A price that rounds below 1 ends the purchase here with no popup.
			if( amount < 1 )
				return;
			
			Dictionary<string, string> jsonDic = new Dictionary<string, string>();
			
			if(CreaturesConfig._connectTarget == ConnectTarget.live) {
				jsonDic.Add("test", "false");
			}
			else {
				jsonDic.Add("test", "true");
			}
			
			jsonDic.Add("shop_data_id", PurchaseManager.lastPurchaseItemNo.ToString());
			jsonDic.Add("popup_seq",    PurchaseManager.lastPopupSeq.ToString());
			// Yields e.g. {"test":"false","shop_data_id":"12","popup_seq":"3"} on a live
			// connection; every non-live target sends "true".
			string extInfo = Json.Serialize(jsonDic);

			// The item matching the SMS purchase entry opens the direct-SMS wallet; all others
			// open the normal one.
			if(PurchaseManager.lastPurchaseItemNo == TableInitCost.GetSmsPurchaseItemNo(1))
			{
				OblerexNativeProxy.ShowWalletDirectSMS(user_sn_str, amount, pID, txn_id, extInfo);
			}
			else
			{
				OblerexNativeProxy.ShowWallet(user_sn_str, amount, pID, txn_id, extInfo);
			}
			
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
		if(Creatures.CreaturesConfig.marketCurrencyCode.Equals("VND")) {
			amount = (float)TableTierPrice.GetCurrencyVND(tierId);
		}
		else {
			amount = (float)TableTierPrice.GetCurrencyUSD(tierId);
		}
		// Convert.ToInt32 rounds to nearest with ties to even, so a USD price of 4.99 becomes 5
		// and 0.49 becomes 0, which the caller rejects.
		return Convert.ToInt32(amount);
	}

}
