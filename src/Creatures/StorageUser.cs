using System.Collections.Generic;
using creatures;

namespace Creatures
{
    /// <summary>
    /// The signed-in user's data: profile, owned creatures and decks.
    /// </summary>
    public class StorageUser
    {
        private Dictionary<int, CreatureData> _invenCreatures = new Dictionary<int, CreatureData>();
        private Dictionary<int, FormationDeck> _formationDeckList = new Dictionary<int, FormationDeck>();
        private FormationDeck _customFormationDeck = new FormationDeck();
        private Dictionary<int, ItemData> _invenItems = new Dictionary<int, ItemData>();
        private CreatureBookData _creatureBookData = new CreatureBookData();
        private ItemBookData _itemBookData = new ItemBookData();
        private List<Response.BuyPackageInfo> _rankupPackageDataList = new List<Response.BuyPackageInfo>();
        private List<Response.BuyPackageInfo> _adventurePackageDataList = new List<Response.BuyPackageInfo>();
        private ContentsOnOff _contentsOnOff = new ContentsOnOff();
        private List<Response.RubyKingReward> _rubyKingRewardDataList = new List<Response.RubyKingReward>();
        private List<bool> _welcome_reward_receiveFlagList = new List<bool>();
        private List<Response.UpgradePlusBonusEvent> _upgradePlusBonusEventList = new List<Response.UpgradePlusBonusEvent>();
        private Dictionary<int, Response.MainQuest> _guideMissionStateList = new Dictionary<int, Response.MainQuest>();

        /// <summary>
        /// The user starts with one deck, which is the current one.
        /// </summary>
        public StorageUser()
        {
            FormationDeck deck = new FormationDeck(0);
            _formationDeckList.Add(deck.index, deck);
            deck.ChangeDefaultDeck();
        }

        public static StorageUser instance { get { return GSingleton<StorageUser>.instance; } }

        public long userId { get; set; }
        public string nickName { get; set; }
        public int rank { get; set; }
        public int gold { get; set; }
        public int gem { get; set; }
        public int vipLevel { get; set; }
        public int leagueTableNo { get; set; }
        public int arenaWaveCount { get; set; }
        public int maxDeckCost { get; set; }

        /// <summary>
        /// When the account was made, in Unix seconds.
        /// </summary>
        public long createTimeStamp { get; set; }

        /// <summary>
        /// The pages the end-of-game popup links to.
        /// </summary>
        public string closePopupMoreGameURL { get; set; }
        public string closePopupWebURL { get; set; }

        /// <summary>
        /// Owned creatures by creature id.
        /// </summary>
        public Dictionary<int, CreatureData> invenCreatures { get { return _invenCreatures; } }

        /// <summary>
        /// Decks by deck index.
        /// </summary>
        public Dictionary<int, FormationDeck> formationDeckList { get { return _formationDeckList; } }

        public FormationDeck customFormationDeck { get { return _customFormationDeck; } }

        /// <summary>
        /// Owned items by item id.
        /// </summary>
        public Dictionary<int, ItemData> invenItems { get { return _invenItems; } }

        /// <summary>
        /// True when this login is the first of the day on this device.
        /// </summary>
        public bool isTodayFirstLogin { get; set; }

        /// <summary>
        /// Set by the tutorial's pass cheat (develop servers only).
        /// </summary>
        public bool isPassTutorial { get; set; }

        /// <summary>
        /// The creature and item books: the table numbers the user has had.
        /// </summary>
        public List<int> creatureBookList { get; set; }
        public CreatureBookData creatureBookData { get { return _creatureBookData; } }
        public List<int> itemBookList { get; set; }
        public ItemBookData itemBookData { get { return _itemBookData; } }

        public List<Response.BuyPackageInfo> rankupPackageDataList { get { return _rankupPackageDataList; } }
        public List<Response.BuyPackageInfo> adventurePackageDataList { get { return _adventurePackageDataList; } }

        /// <summary>
        /// Which contents the server has open.
        /// </summary>
        public ContentsOnOff contentsOnOff { get { return _contentsOnOff; } }

        public bool isDailyRetentionRewards { get; set; }
        public bool isReceivedDailyRetentionRewards { get; set; }

        public List<Response.RubyKingReward> rubyKingRewardDataList { get { return _rubyKingRewardDataList; } }
        public long rubyKingEvent_StartTime { get; set; }
        public long rubyKingEvent_EndTime { get; set; }

        /// <summary>
        /// The welcome reward's days and, for each, whether it was received.
        /// </summary>
        public int welcome_reward_days { get; set; }
        public List<bool> welcome_reward_receiveFlagList { get { return _welcome_reward_receiveFlagList; } }
        public bool isReceivedAllRewards { get; set; }

        public List<Response.UpgradePlusBonusEvent> upgradePlusBonusEventList { get { return _upgradePlusBonusEventList; } }

        /// <summary>
        /// The main quests by quest number, which the guide mission shows.
        /// </summary>
        public Dictionary<int, Response.MainQuest> guideMissionStateList { get { return _guideMissionStateList; } }

        /// <summary>
        /// The substance package event on sale, -1 when none is.
        /// </summary>
        public int substacnePackageEventId { get; set; } = -1;

        /// <summary>
        /// Null when the user is in no guild.
        /// </summary>
        public Response.GuildInfo guildData { get; set; }

        /// <summary>
        /// 0 when the user is in no guild.
        /// </summary>
        public long guildId { get { return guildData != null ? guildData.guild_id : 0; } }

        /// <summary>
        /// Whether a dungeon is being played again and again by itself, and how many times so far.
        /// </summary>
        public bool IsRepetitionBattle { get; set; }
        public int repetitionCount { get; set; }

        /// <summary>
        /// Takes the profile; null leaves it as it was.
        /// </summary>
        public void SetMyInfo(Response.MyInfo myInfo)
        {
            if (myInfo == null)
                return;

            nickName = myInfo.nick_name;
            rank = myInfo.rank;
            vipLevel = myInfo.vip_level;
            gold = myInfo.gold;
            gem = myInfo.gem;
            maxDeckCost = myInfo.max_deck_cost;
            leagueTableNo = myInfo.league_table_no;
            arenaWaveCount = myInfo.arena_wave_count;
        }

        public void SetGuideMisstionState(Response msg)
        {
            _guideMissionStateList.Clear();
            for (int i = 0; i < msg.main_quest_list.Count; i++)
                _guideMissionStateList[msg.main_quest_list[i].quest_no] = msg.main_quest_list[i];
        }

        public void SetGuildData(Response.GuildInfo guildInfo)
        {
            guildData = guildInfo;
        }

        /// <summary>
        /// Each mark the server lists is shown or hidden as it says.
        /// </summary>
        public void SetNewMarkInfo(Response msg)
        {
            for (int i = 0; i < msg.new_mark_list.Count; i++)
                GSingleton<NewMarkInfo>.instance.SetActiveNewMark((NM_CATEGORY)msg.new_mark_list[i].category, msg.new_mark_list[i].active);
        }

        /// <summary>
        /// For a battle started without signing in: true when a signed-in user's data is here,
        /// otherwise it names the stand-in user and returns false.
        /// </summary>
        public bool InitUserData(string nickName)
        {
            if (userId != 0)
                return true;

            this.nickName = nickName;
            return false;
        }

        /// <summary>
        /// A creature id of -1 gets the next free id.
        /// </summary>
        public CreatureData AddCreature(int creatureId, int tableNo, int level, CreatureType creatureType)
        {
            if (creatureId == -1)
            {
                creatureId = 1;
                foreach (int id in _invenCreatures.Keys)
                {
                    if (id >= creatureId)
                        creatureId = id + 1;
                }
            }

            CreatureData creatureData = new CreatureData(creatureId, tableNo, level, creatureType);
            _invenCreatures[creatureId] = creatureData;
            return creatureData;
        }

        /// <summary>
        /// Null when the user has no creature of that id.
        /// </summary>
        public CreatureData GetCreatureDataAsNo(int creatureId)
        {
            CreatureData creatureData = null;
            _invenCreatures.TryGetValue(creatureId, out creatureData);
            return creatureData;
        }
    }
}
