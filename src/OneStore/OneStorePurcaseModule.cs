/*
 * Serializable data classes for One Store exchanges. Onestore_PurchaseResponse carries the product
 * type, the purchase data JSON string and its signature. Signature wraps one string, and
 * ProductDetail holds a product's id, type, price and title. Each ToString writes its fields as
 * labelled lines, except Signature.
 */
using UnityEngine;

// 원스토어 데이터 수신 구조체
namespace OneStore
{
	using System;
	using System.Text;

	// @edit : 원스토어 구매 데이터 수신 구조체
	[Serializable]
	public class Onestore_PurchaseResponse
	{
		public string productType;
		/// <summary>
		/// Holds JSON text that OnePurchase.CompleteFunction parses into PurchaseData.
		/// </summary>
		public string purchaseData;
		public string signature;
		
		public override String ToString()
		{

			StringBuilder sb = new StringBuilder();

			sb.Append("type: " + productType + "\n");
			sb.Append("PurchaseData: " + purchaseData + "\n");
			sb.Append("Signature: " + signature + "\n");
			return sb.ToString();
		}
	}

	// @edit : 원스토어 암호화 정보 전송 구조체
	[Serializable]
	public class Signature
	{
		public string signature;

		public override String ToString()
		{
			StringBuilder sb = new StringBuilder();

			// Returns only the raw signature text, with no label or newline.
			sb.Append(signature);
			return sb.ToString();
		}
	}

	//==========================================================================================
	// @edit : 구매 상품 목록 요청 전용 구조체
	//==========================================================================================
	[Serializable]
	public class ProductDetail
	{
		public string productId;
		public string type;
		public string price;
		public string title;
		
		public override String ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("productId: " + productId + "\n");
			sb.Append("type: " + type + "\n");
			sb.Append("price: " + price + "\n");
			sb.Append("title: " + title + "\n");
			return sb.ToString();
		}
	}
}
