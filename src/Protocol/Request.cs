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

		public string sns_id;
		public SnsType sns_type;
		public string email;
		public string protocol_version;
		public long user_id;
		public int serial;
		public int creature_id;
	}
}
