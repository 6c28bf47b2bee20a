/*
 * Abstract base for the store-specific purchase modules: its constructor logs the concrete type
 * and then calls the subclass's InitializePurchase, so store setup runs as soon as any module is
 * constructed. Subclasses also supply PurchaseGood and IsInitializedPurchase. readIOSReceipt is a
 * shared helper that reads a receipt file and returns it as base64.
 */
using System;
using System.IO;

public abstract class IPurchase
{
	public IPurchase()
	{
		Util.LOG.DebugUI(" IPurchase.cs> IPurchase() : Purchase Module Create : " + this.ToString());
		// This call runs before the derived constructor body, so InitializePurchase can only rely
		// on the derived class's field initializers.
		InitializePurchase();
	}
	
	//==========================================================================================
	// @edit : 각 스토어 별 초기화
	//==========================================================================================
	public abstract void InitializePurchase();
	
	//==========================================================================================
	// @edit : 각 스토어 별 인앱 결제
	//==========================================================================================
	public abstract void PurchaseGood(int storeTableId, int eventId);


	// @edit : 초기화 여부
	public abstract bool IsInitializedPurchase
	{
		get;
	}

	//==========================================================================================
	// @edit : 인앱결제 영수증 읽기
	//==========================================================================================
	protected static string readIOSReceipt(string originalReceiptUrl)
	{
		string _url = string.Empty;
		if(originalReceiptUrl.StartsWith("file://"))
		{
			_url = originalReceiptUrl.Substring(7);
		}
		else
		{
			_url = originalReceiptUrl;
		}
		
		byte[] bytes = System.IO.File.ReadAllBytes(_url);
		return System.Convert.ToBase64String(bytes);
	}
}
