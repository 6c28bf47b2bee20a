/*
 * Holds every field any command's reply may carry. A command fills only its own, so the rest keep
 * their defaults: zero, false, null for the class-typed fields and an empty list for each list
 * field. Nested classes give shapes to the grouped parts of a reply, and some shapes are reused,
 * such as EventRegionInfo for two lists.
 */
using System.Collections.Generic;

namespace creatures
{
	/// <summary>
	/// A server's reply; error_code 0 is success, and each command fills the fields it answers
	/// with.
	/// </summary>
	public class Response
	{
		/// <summary>
		/// Another server's address, held as a text ip and an int port, the two forms
		/// NetClient.Connect takes.
		/// </summary>
		public class ServerInfo
		{
			public long user_id;
			public string server_ip;
			public int server_port;
			public bool has_user_info;
		}

		/// <summary>
		/// The same address pair as ServerInfo, without the user fields.
		/// </summary>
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

		/// <summary>
		/// Each reward is a type, index and amount triple; reward_list starts empty, so an item
		/// with no rewards iterates zero times.
		/// </summary>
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
			/// <summary>
			/// Starts empty, and each item carries its own reward_list.
			/// </summary>
			public List<PopupItem> popup_item_list = new List<PopupItem>();
		}

		public class MyInfo
		{
			public string nick_name;
			public int rank;
			public int vip_level;
			public int gold;
			public int gem;
			public int max_deck_cost;
			public int league_table_no;
			public int arena_wave_count;
		}

		public class ContentsControl
		{
			public bool advent;
			public bool ruins;
			public bool challenge_arena;
			public bool challenge_tower;
			public bool hard_mode;
			public bool hell_mode;
		}

		/// <summary>
		/// A region event: its bonuses in percent and its time in Unix seconds.
		/// </summary>
		public class EventRegionInfo
		{
			public int region_index;
			public int action_point_bonus;
			public int exp_bonus;
			public int gold_bonus;
			public int drop_bonus;
			public int crystal_bonus;
			public long start_time;
			public long end_time;
		}

		public class PvPEvent
		{
			public int ladder_bonus;
			public int gold_bonus;
			public int creature_point_bonus;
			public int battle_point_bonus;
			public long start_time;
			public long end_time;
			public bool active;
		}

		public class UpgradePlusBonusEvent
		{
			public int item_type;
			public int bonus_rate;
			public long start_time;
			public long end_time;
		}

		public class NewMark
		{
			public int category;
			public bool active;
		}

		public class MainQuest
		{
			public int quest_no;
			public int progress;
			public bool is_complete;
		}

		/// <summary>
		/// A package bought: 1 rank-up, 2 adventure.
		/// </summary>
		public class BuyPackageInfo
		{
			public int package_type;
			public int package_index;
			public int step;
		}

		/// <summary>
		/// The same type, index and amount triple as EventReward, paired with a rank.
		/// </summary>
		public class RubyKingReward
		{
			public int rank;
			public int item_type;
			public int item_index;
			public int item_amount;
		}

		public class GuildInfo
		{
			public long guild_id;
			public string name;
			public int level;
		}

		/// <summary>
		/// The gacha payback season (Unix seconds) and its events.
		/// </summary>
		public class GachaPaybackEventInfo
		{
			public class Event
			{
				/// <summary>
				/// NONE is 0, so an event whose type the reply leaves unset reads as NONE.
				/// </summary>
				public enum EventType
				{
					NONE,
					CREATURE,
					ITEM,
				}

				public EventType event_type;
				public int payback_rate;
				public int purchase_count;
				public int max_purchase_count;
			}

			public long start_time;
			public long end_time;
			public List<Event> event_list = new List<Event>();
		}

		/// <summary>
		/// Held as an int rather than ErrorCode, so a value the enum lacks is still kept; 0 matches
		/// both ErrorCode.kNone and ErrorCode.kSuccess.
		/// </summary>
		public int error_code;
		/// <summary>
		/// Class-typed fields like this one stay null unless the command answers with them, so
		/// check before reading their members.
		/// </summary>
		public ServerInfo server_info;
		public ChattingServerInfo chatting_server_info;
		public List<ServerNotice> server_notice = new List<ServerNotice>();
		public OptionView option_view;
		public long account_create_date;
		public List<PopupSchedule> popup_list = new List<PopupSchedule>();
		public string end_popup_more_game_url;
		public string end_popup_web_view_url;

		public MyInfo my_info;
		/// <summary>
		/// Null unless sent; when sent without its fields, state reads NONE and random_count 0.
		/// </summary>
		public DuelSnapshot duel_snapshot;
		public List<Creature> creature_list = new List<Creature>();
		public Creature creature;
		public List<Item> item_list = new List<Item>();
		/// <summary>
		/// Two lists of the same EventRegionInfo shape, each filled on its own.
		/// </summary>
		public List<EventRegionInfo> hottime_event_list = new List<EventRegionInfo>();
		public List<EventRegionInfo> active_event_regions = new List<EventRegionInfo>();
		public List<PvPEvent> pvp_event_list = new List<PvPEvent>();
		/// <summary>
		/// These two have the same shape as the StorageUser fields the welcome popup reads: one
		/// flag per day, index 0 for day 1, and a day past the list's end shows as not received.
		/// </summary>
		public int welcome_reward_days;
		public List<bool> received_welcome_rewards = new List<bool>();
		public List<UpgradePlusBonusEvent> upgrade_plus_bonus_event_list = new List<UpgradePlusBonusEvent>();
		public List<NewMark> new_mark_list = new List<NewMark>();
		public List<MainQuest> main_quest_list = new List<MainQuest>();
		public bool enable_daily_retention_rewards;
		public bool received_daily_retention_rewards;
		/// <summary>
		/// Null unless sent, so read its flags only after a null check.
		/// </summary>
		public ContentsControl contents_control;
		public List<int> creature_book = new List<int>();
		public List<int> item_book = new List<int>();
		public List<BuyPackageInfo> buy_package_info = new List<BuyPackageInfo>();
		public List<RubyKingReward> ruby_king_reward_list = new List<RubyKingReward>();
		public long ruby_king_event_start_time;
		public long ruby_king_event_end_time;
		public GuildInfo my_guild_info;
		public GachaPaybackEventInfo gacha_payback_event_info;
		public string purchase_txn_id;
		/// <summary>
		/// Held as a long, unlike the text purchase_txn_id.
		/// </summary>
		public long zalo_purchase_txn_id;
		public long remain_time;
		public int invited_count;
		public int server_gold;
		public int server_gem;
	}
}
