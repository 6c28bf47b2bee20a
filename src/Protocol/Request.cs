using System.Collections.Generic;

namespace creatures
{
	/// <summary>
	/// A request's fields; each command fills the ones it needs.
	/// </summary>
	public class Request
	{
		public enum SnsType
		{
			UNKNOWN,
			GUEST,
			FACEBOOK,
			GOOGLE,
			IOS,
			NAVER,
			GOD,
			MJ,
			QQ,
			WECHAT,
			ZING,
			ZALO,
			PG,
		}

		/// <summary>
		/// The shop item to buy, for the server's check before the store is asked.
		/// </summary>
		public class BuyItemInfo
		{
			public int shop_data_id;
			public int popup_seq;
			public StoreCode store_code;
			public int event_id;
		}

		public string sns_id;
		public SnsType sns_type;
		public string email;
		public string protocol_version;
		public long user_id;
		public int serial;
		public string coupon_code;
		public BuyItemInfo buy_item_info;
		public int creature_id;
		public ulong facebook_id;
		public List<ulong> facebook_ids;
		public List<string> invite_ids;
	}
}
