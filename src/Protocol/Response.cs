using System.Collections.Generic;

namespace creatures
{
	/// <summary>
	/// A server's reply; error_code 0 is success, and each command fills the fields it answers
	/// with.
	/// </summary>
	public class Response
	{
		public class ServerInfo
		{
			public long user_id;
			public string server_ip;
			public int server_port;
			public bool has_user_info;
		}

		public class ChattingServerInfo
		{
			public string server_ip;
			public int server_port;
		}

		public class ServerNotice
		{
			public string url;
			public bool active;
		}

		/// <summary>
		/// Which option menus to show: 1 shows, anything else hides.
		/// </summary>
		public class OptionView
		{
			public int option_view;
			public int info_view;
			public int provision_view;
			public int popup_view;
			public int sms_purchase_view;
			public int sns_friend_view;
		}

		public class EventReward
		{
			public int item_type;
			public int item_index;
			public int item_amount;
		}

		public class PopupItem
		{
			public int seq;
			public int shop_index;
			public List<EventReward> reward_list = new List<EventReward>();
		}

		/// <summary>
		/// A package popup and how often it shows again after a purchase (second_period).
		/// </summary>
		public class PopupSchedule
		{
			public int event_id;
			public string url;
			public int popup_type;
			public int first_period;
			public int second_period;
			public long last_purchased_time;
			public List<PopupItem> popup_item_list = new List<PopupItem>();
		}

		public int error_code;
		public ServerInfo server_info;
		public ChattingServerInfo chatting_server_info;
		public List<ServerNotice> server_notice = new List<ServerNotice>();
		public OptionView option_view;
		public long account_create_date;
		public List<PopupSchedule> popup_list = new List<PopupSchedule>();
		public string end_popup_more_game_url;
		public string end_popup_web_view_url;
	}
}
