/*
 * Turns one tab-split row of the init data sheet into a record of global settings that no method
 * changes after construction. The constructor reads cells 0 to 198 strictly by position. Most
 * cells go through Convert.ToInt32, six go through Convert.ToSingle with the invariant culture,
 * and two stay as raw strings. Three short runs of optional cells are gathered into lists that
 * skip "-1". The getters return those stored values with no further work. Because columns are
 * matched by position alone, inserting a column in the sheet means shifting every later index in
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

//102_InitData
namespace Creatures
{
	/// <summary>
	/// One row of the init data table: the game's global constants.
	/// The row needs at least 199 columns, in the order of the fields below.
	/// </summary>
	public class TableInitDataData
	{
		/// <summary>
		/// Column 0, parsed like any other int. Nothing in this class compares it with other rows
		/// or treats any value as special.
		/// </summary>
		protected int _no;
		/// <summary>
		/// Fields from here to _battleMaxListCount take columns 1 to 19 in declaration order. Each
		/// is a plain int, so "30" is stored as 30 and "-1" as -1, because the "-1" skip applies
		/// only to the three list runs.
		/// </summary>
		protected int _apChargeTime;
		protected int _bpChargeTime;
		protected int _gold;
		protected int _cp;
		protected int _gem;
		protected int _startRegion;
		protected int _startDungeon;
		protected int _startRuins;
		protected int _inventorySize;
		protected int _deckSize;
		protected int _fieldSkillListCount;
		protected int _startGetExp;
		protected int _tutorialDefaultRegionNo;
		protected int _startLeagueInfo;
		protected int _startMMR;
		protected int _startLadderPoint;
		/// <summary>
		/// These three fields take columns 17 to 19. The class records no unit for them, so a cell
		/// of 30 is simply the int 30.
		/// </summary>
		protected int _battleReadyTime;
		protected int _turnLimitTime;
		protected int _battleMaxListCount;
		/// <summary>
		/// These three ratios, plus the two exp multipliers and the critical rate further down, are
		/// the only floats. They come from columns 20 to 22, 69, 70 and 72. Only those columns may
		/// hold decimals, since a cell like "0.5" in any int column makes Convert.ToInt32 throw
		/// FormatException.
		/// </summary>
		protected float _matchRangeDefaultRatio;
		protected float _matchRangeAddRatio;
		protected float _matchRangeMaximumRatio;
		/// <summary>
		/// Columns 23 to 28 resume the int run, from _matchWaitingTime to _pVPEnergyChargeMulti.
		/// </summary>
		protected int _matchWaitingTime;
		protected int _matchBotStandbyTime;
		protected int _pvpDefaultRegionNo;
		protected int _highLeagueInfo;
		protected int _preseasonBattleFieldNo;
		protected int _pVPEnergyChargeMulti;
		/// <summary>
		/// Columns 29 to 43 cover the guild fields from _guildGenerableRank to
		/// _guildEnforceRequestCooldown. No check relates one to another, so a min count larger
		/// than its max count is stored as given.
		/// </summary>
		protected int _guildGenerableRank;
		protected int _guildMaxMember;
		protected int _guildMaxNoticeCount;
		/// <summary>
		/// Column 32 is parsed as an int like its neighbours, so this cell must hold a whole
		/// number; text in it throws FormatException.
		/// </summary>
		protected int _guildMarkPrefabName;
		protected int _guildMaxListCount;
		protected int _guildMaxRequestCount;
		protected int _guildContributionMaxCount;
		protected int _guildMaxLogListCount;
		protected int _guildRaidHistoryMaxCount;
		protected int _guildRaidGiveKeyCooldown;
		protected int _guildShareCooldown;
		protected int _guildEnforceSupportMaxCount;
		protected int _guildEnforceRequestMinCount;
		protected int _guildEnforceRequestMaxCount;
		protected int _guildEnforceRequestCooldown;
		/// <summary>
		/// Columns 44 to 54 run from _raidDefaultRegionNo to _gachaDefaultNo with no gaps.
		/// </summary>
		protected int _raidDefaultRegionNo;
		protected int _guildContributionSummonRaid;
		protected int _guildContributionEnforceRequest;
		protected int _guildContributionRaidDealing;
		protected int _cpGachaDefaultNo;
		protected int _gemGachaDefaultNo;
		protected int _gachaBonusNo;
		protected int _secondGachaBonusNo;
		protected int _gachaBonusCount;
		protected int _bonusCountResetRarity;
		protected int _gachaDefaultNo;
		/// <summary>
		/// The field initializer creates this list before the constructor body runs, so it is an
		/// empty list, not null, when every one of columns 55 to 59 is "-1". Otherwise it holds one
		/// to five entries in column order.
		/// </summary>
		protected List<int> _dealingForGradeList = new List<int>();
		/// <summary>
		/// Columns 60 to 79 map onto the fields from here to _maxMixableRarity. The three floats
		/// among them take columns 69, 70 and 72.
		/// </summary>
		protected int _fixedRaidListNo;
		protected int _friendAccompanyCooldown;
		protected int _friendAccompanyLimitCount;
		protected int _friendReward;
		protected int _enforceRateTableNo;
		protected int _collectionMaxCount;
		protected int _upgradeCreatureMaxCount;
		protected int _defaultEnergyChargeAmount;
		protected int _requestEnforceRateTableNo;
		protected float _sameElementalBonusExpMulti;
		protected float _requestUpgradeBonusExpMulti;
		protected int _startVipGrade;
		protected float _defaultCriticalRate;
		protected int _wholeChattingDefaultCount;
		protected int _inventoryIncreaseSize;
		protected int _monthlyRewardNo;
		protected int _dailyAttendanceRewardNo;
		protected int _comeBackRewardNo;
		protected int _gameTipRenewalTime;
		protected int _maxMixableRarity;
		/// <summary>
		/// Holds zero to three entries from columns 80 to 82. It is an empty list rather than null
		/// when all three cells are "-1".
		/// </summary>
		protected List<int> _connectSNSPopupActivateList = new List<int>();
		/// <summary>
		/// Columns 83 to 98 map onto the fields from here to _bonusRouletteDefaultCount.
		/// </summary>
		protected int _instantPopupDurationTime;
		protected int _tutorialMixNo;
		protected int _startUserRewardNo;
		protected int _maxBuffCount;
		protected int _startChallengeArenaRegionNo;
		protected int _challengeArenaLimitTime;
		protected int _startChallengeTowerRegionNo;
		protected int _startChallengeTowerdungeonNo;
		protected int _chTwTryCount;
		protected int _chTwGoldSweep;
		protected int _challengeArenaMaxWaveCount;
		protected int _challengeArenaMaxFieldCount;
		protected int _dailyRouletteRewardNo;
		protected int _bonusRouletteRewardNo;
		protected int _bonusRouletteCountByConsumeGem;
		protected int _bonusRouletteDefaultCount;
		/// <summary>
		/// Holds zero to three entries from columns 99 to 101. Like the other two lists, it keeps
		/// the left-to-right order of the cells it keeps.
		/// </summary>
		protected List<int> _dailyRouletteinitializationTimeList = new List<int>();
		/// <summary>
		/// Columns 102 to 144 map onto the fields from here to _itemBookMaxSlotCount, all as ints.
		/// </summary>
		protected int _dailyRouletteUseableTime;
		protected int _gemRouletteRewardNo;
		protected int _friendDailyPresentAp;
		protected int _requestMakeAFriendCount;
		protected int _requestTakeAFriendCount;
		protected int _dailyDeleteFriendCount;
		protected int _serchFriendStandardRank;
		protected int _recommendFriendMinRank;
		protected int _friendPresentResetTime;
		protected int _sweepTicketMaxCount;
		protected int _recommendFriendRefreshTime;
		protected int _recommendFriendShowUpMaxCount;
		/// <summary>
		/// Columns 114 and 115 hold these two start numbers, and 118 and 119 hold the world numbers
		/// further down. Each is stored alone, with no check that they agree with one another.
		/// </summary>
		protected int _startHardModeRegionNo;
		protected int _startHardModeDungeonNo;
		protected int _pvPChattingDelayTime;
		protected int _eventGachaShopNo;
		protected int _startWorldNo;
		protected int _startHardModeWorldNo;
		protected int _inviteFriendMaxCount;
		protected int _recommendRewardStartNo;
		protected int _startRuinsWorldNo;
		protected int _startAdventWorldNo;
		protected int _startTutorialWorldNo;
		protected int _startTutorialRegionNo;
		protected int _endDungeonNo;
		protected int _openGiuldRank;
		protected int _openPvpRank;
		protected int _openRuinsRank;
		protected int _openAdventRank;
		protected int _openChallengeArenaRank;
		protected int _openChallengeTowerRank;
		protected int _pvpSeasonTermSec;
		protected int _returnRetentionBoxTime;
		protected int _dialogPassTimeSec;
		protected int _openRecommandUserRank;
		protected int _facebookMaxInviteCount;
		protected int _pvpForceBotMatchingLeaguePoint;
		protected int _freeGemGachaCoolTimeSec;
		protected int _freeCpGachaCoolTimeSec;
		protected int _specialRouletteDefaultTable;
		protected int _userGoldMaxLimit;
		protected int _creatureBookMaxSlotCount;
		protected int _itemBookMaxSlotCount;
		/// <summary>
		/// Columns 145 and 146 are the only cells kept as text rather than converted.
		/// </summary>
		protected string _mainBGPrefabName;
		protected string _mainEffectPrefabName;
		/// <summary>
		/// Columns 147 to 198 map onto the remaining fields, all as ints, ending with
		/// _suddenDeathStartTurn at index 198.
		/// </summary>
		protected int _mainEffectPrefabCount;
		protected int _highUpgradeSetValue;
		protected int _creatureBookFilterRarityMax;
		protected int _grownUpPackageStartIndex;
		protected int _adventurePackageStartIndex;
		protected int _acquiredRubyTreasureMinMultiple;
		protected int _acquiredRubyTreasureMaxMultiple;
		protected int _maxTranscendCount;
		protected int _startHellModeWorldNo;
		protected int _startHellModeRegionNo;
		protected int _startHellModeDungeonNo;
		protected int _endHardDungeonNo;
		protected int _creatureInventoryExpansion;
		protected int _weaponItemInventoryExpansion;
		protected int _protectInventoryExpansion;
		protected int _accesorryInventoryExpansion;
		protected int _runeInventoryExpansion;
		protected int _dedicatedInventoryExpansion;
		/// <summary>
		/// The three raid key fields take columns 165 to 167 in the order bronze, silver, gold.
		/// </summary>
		protected int _raidKeyBronze;
		protected int _raidKeySilver;
		protected int _raidKeyGold;
		protected int _upgradeItemMaxCount;
		protected int _afterResetPvpAndRequiredGame;
		protected int _minMixableRarity;
		protected int _gemItemGachaDefaultNo;
		protected int _gemItemGachaBonusNo;
		protected int _secondGemItemGachaBonusNo;
		protected int _freeGemItemGachaCoolTimeSec;
		/// <summary>
		/// The six event shop numbers take columns 175 to 180. Each is a separate int; none is
		/// derived from another.
		/// </summary>
		protected int _eventAllItemGachaShopNo;
		protected int _eventWeaponItemGachaShopNo;
		protected int _eventProtectionItemGachaShopNo;
		protected int _eventAccessoryItemGachaShopNo;
		protected int _eventRuneItemGachaShopNo;
		protected int _eventWPAItemGachaShopNo;
		protected int _freeCpGachaIndex;
		protected int _freeGemCreatureGachaIndex;
		protected int _freeGemItemGachaIndex;
		protected int _runeUnlockTranscendenceCount;
		protected int _welcomeRewardStartNo;
		protected int _maxUserRank;
		protected int _pvPResetMinLadderScore;
		protected int _pvPResetMaxLadderScore;
		protected int _highItemUpgradeSetValue;
		protected int _dailyRetentionReward;
		/// <summary>
		/// Columns 191 and 192 are read independently into these two fields, and nothing orders or
		/// compares them.
		/// </summary>
		protected int _gachaPushGemValue1;
		protected int _gachaPushGemValue2;
		protected int _firstPurchaseResetDate;
		protected int _challengeArenaLimitTurn;
		protected int _lastHellWorldNo;
		protected int _lastHellRegionNo;
		protected int _lastHellDungeonNo;
		protected int _suddenDeathStartTurn;

		/// <summary>
		/// Every Convert call throws on a bad cell: FormatException for an empty cell or unparsable
		/// text, and OverflowException for an int past its range. A row shorter than 199 cells
		/// throws IndexOutOfRangeException. In each case the constructor stops at that cell, and
		/// the object is never returned to the caller. Cells after index 198 are ignored.
		/// </summary>
		public TableInitDataData(string[] splitData)
		{
			_no = Convert.ToInt32(splitData[0]);
			_apChargeTime = Convert.ToInt32(splitData[1]);
			_bpChargeTime = Convert.ToInt32(splitData[2]);
			_gold = Convert.ToInt32(splitData[3]);
			_cp = Convert.ToInt32(splitData[4]);
			_gem = Convert.ToInt32(splitData[5]);
			_startRegion = Convert.ToInt32(splitData[6]);
			_startDungeon = Convert.ToInt32(splitData[7]);
			_startRuins = Convert.ToInt32(splitData[8]);
			_inventorySize = Convert.ToInt32(splitData[9]);
			_deckSize = Convert.ToInt32(splitData[10]);
			_fieldSkillListCount = Convert.ToInt32(splitData[11]);
			_startGetExp = Convert.ToInt32(splitData[12]);
			_tutorialDefaultRegionNo = Convert.ToInt32(splitData[13]);
			_startLeagueInfo = Convert.ToInt32(splitData[14]);
			_startMMR = Convert.ToInt32(splitData[15]);
			_startLadderPoint = Convert.ToInt32(splitData[16]);
			_battleReadyTime = Convert.ToInt32(splitData[17]);
			_turnLimitTime = Convert.ToInt32(splitData[18]);
			_battleMaxListCount = Convert.ToInt32(splitData[19]);
			// With CultureInfo.InvariantCulture, "." is the decimal point whatever the device's
			// culture, so "1.25" gives 1.25 everywhere; a comma is not read as a decimal point.
			// Values round to the nearest float, so "0.1" is held as about 0.100000001.
			_matchRangeDefaultRatio = Convert.ToSingle(splitData[20], CultureInfo.InvariantCulture);
			_matchRangeAddRatio = Convert.ToSingle(splitData[21], CultureInfo.InvariantCulture);
			_matchRangeMaximumRatio = Convert.ToSingle(splitData[22], CultureInfo.InvariantCulture);
			_matchWaitingTime = Convert.ToInt32(splitData[23]);
			_matchBotStandbyTime = Convert.ToInt32(splitData[24]);
			_pvpDefaultRegionNo = Convert.ToInt32(splitData[25]);
			_highLeagueInfo = Convert.ToInt32(splitData[26]);
			_preseasonBattleFieldNo = Convert.ToInt32(splitData[27]);
			_pVPEnergyChargeMulti = Convert.ToInt32(splitData[28]);
			_guildGenerableRank = Convert.ToInt32(splitData[29]);
			_guildMaxMember = Convert.ToInt32(splitData[30]);
			_guildMaxNoticeCount = Convert.ToInt32(splitData[31]);
			// Parsed with Convert.ToInt32 like the rest of the guild columns, so a non-numeric
			// cell in column 32 ends construction with FormatException.
			_guildMarkPrefabName = Convert.ToInt32(splitData[32]);
			_guildMaxListCount = Convert.ToInt32(splitData[33]);
			_guildMaxRequestCount = Convert.ToInt32(splitData[34]);
			_guildContributionMaxCount = Convert.ToInt32(splitData[35]);
			_guildMaxLogListCount = Convert.ToInt32(splitData[36]);
			_guildRaidHistoryMaxCount = Convert.ToInt32(splitData[37]);
			_guildRaidGiveKeyCooldown = Convert.ToInt32(splitData[38]);
			_guildShareCooldown = Convert.ToInt32(splitData[39]);
			_guildEnforceSupportMaxCount = Convert.ToInt32(splitData[40]);
			_guildEnforceRequestMinCount = Convert.ToInt32(splitData[41]);
			_guildEnforceRequestMaxCount = Convert.ToInt32(splitData[42]);
			_guildEnforceRequestCooldown = Convert.ToInt32(splitData[43]);
			_raidDefaultRegionNo = Convert.ToInt32(splitData[44]);
			_guildContributionSummonRaid = Convert.ToInt32(splitData[45]);
			_guildContributionEnforceRequest = Convert.ToInt32(splitData[46]);
			_guildContributionRaidDealing = Convert.ToInt32(splitData[47]);
			_cpGachaDefaultNo = Convert.ToInt32(splitData[48]);
			_gemGachaDefaultNo = Convert.ToInt32(splitData[49]);
			_gachaBonusNo = Convert.ToInt32(splitData[50]);
			_secondGachaBonusNo = Convert.ToInt32(splitData[51]);
			_gachaBonusCount = Convert.ToInt32(splitData[52]);
			_bonusCountResetRarity = Convert.ToInt32(splitData[53]);
			_gachaDefaultNo = Convert.ToInt32(splitData[54]);
			// Columns 55 to 59; a "-1" cell is an empty slot and is left out.
			if (splitData[55] != "-1") _dealingForGradeList.Add(Convert.ToInt32(splitData[55]));
			// Example: columns 55 to 59 of "10", "20", "-1", "40", "-1" give the list [10, 20,
			// 40]. Dropped slots close up, so list index 2 came from column 58, and list positions
			// cannot be mapped back to columns. Only the exact text "-1" is dropped; " -1" is
			// parsed and stored as -1.
			if (splitData[56] != "-1") _dealingForGradeList.Add(Convert.ToInt32(splitData[56]));
			if (splitData[57] != "-1") _dealingForGradeList.Add(Convert.ToInt32(splitData[57]));
			if (splitData[58] != "-1") _dealingForGradeList.Add(Convert.ToInt32(splitData[58]));
			if (splitData[59] != "-1") _dealingForGradeList.Add(Convert.ToInt32(splitData[59]));
			// The int run resumes at column 60, right after the list. The five list cells always
			// use five columns of the row, even when all of them are skipped.
			_fixedRaidListNo = Convert.ToInt32(splitData[60]);
			_friendAccompanyCooldown = Convert.ToInt32(splitData[61]);
			_friendAccompanyLimitCount = Convert.ToInt32(splitData[62]);
			_friendReward = Convert.ToInt32(splitData[63]);
			_enforceRateTableNo = Convert.ToInt32(splitData[64]);
			_collectionMaxCount = Convert.ToInt32(splitData[65]);
			_upgradeCreatureMaxCount = Convert.ToInt32(splitData[66]);
			_defaultEnergyChargeAmount = Convert.ToInt32(splitData[67]);
			_requestEnforceRateTableNo = Convert.ToInt32(splitData[68]);
			// Column 71, between these two floats and the critical rate, is an int. A whole number
			// such as "2" parses in a float column as 2.0, but "1.5" in column 71 throws
			// FormatException.
			_sameElementalBonusExpMulti = Convert.ToSingle(splitData[69], CultureInfo.InvariantCulture);
			_requestUpgradeBonusExpMulti = Convert.ToSingle(splitData[70], CultureInfo.InvariantCulture);
			_startVipGrade = Convert.ToInt32(splitData[71]);
			// A cell like "0.05" is stored as that float directly. Nothing scales it into a
			// percentage or clamps it to a range such as 0 to 1.
			_defaultCriticalRate = Convert.ToSingle(splitData[72], CultureInfo.InvariantCulture);
			_wholeChattingDefaultCount = Convert.ToInt32(splitData[73]);
			_inventoryIncreaseSize = Convert.ToInt32(splitData[74]);
			_monthlyRewardNo = Convert.ToInt32(splitData[75]);
			_dailyAttendanceRewardNo = Convert.ToInt32(splitData[76]);
			_comeBackRewardNo = Convert.ToInt32(splitData[77]);
			_gameTipRenewalTime = Convert.ToInt32(splitData[78]);
			_maxMixableRarity = Convert.ToInt32(splitData[79]);
			// Columns 80 to 82; a "-1" cell is an empty slot and is left out.
			if (splitData[80] != "-1") _connectSNSPopupActivateList.Add(Convert.ToInt32(splitData[80]));
			// Example: columns 80 to 82 of "-1", "3", "-1" give [3]. With all three "-1" the list
			// stays empty, so callers can see a Count of zero.
			if (splitData[81] != "-1") _connectSNSPopupActivateList.Add(Convert.ToInt32(splitData[81]));
			if (splitData[82] != "-1") _connectSNSPopupActivateList.Add(Convert.ToInt32(splitData[82]));
			_instantPopupDurationTime = Convert.ToInt32(splitData[83]);
			_tutorialMixNo = Convert.ToInt32(splitData[84]);
			_startUserRewardNo = Convert.ToInt32(splitData[85]);
			_maxBuffCount = Convert.ToInt32(splitData[86]);
			_startChallengeArenaRegionNo = Convert.ToInt32(splitData[87]);
			_challengeArenaLimitTime = Convert.ToInt32(splitData[88]);
			_startChallengeTowerRegionNo = Convert.ToInt32(splitData[89]);
			_startChallengeTowerdungeonNo = Convert.ToInt32(splitData[90]);
			_chTwTryCount = Convert.ToInt32(splitData[91]);
			_chTwGoldSweep = Convert.ToInt32(splitData[92]);
			_challengeArenaMaxWaveCount = Convert.ToInt32(splitData[93]);
			_challengeArenaMaxFieldCount = Convert.ToInt32(splitData[94]);
			_dailyRouletteRewardNo = Convert.ToInt32(splitData[95]);
			_bonusRouletteRewardNo = Convert.ToInt32(splitData[96]);
			_bonusRouletteCountByConsumeGem = Convert.ToInt32(splitData[97]);
			_bonusRouletteDefaultCount = Convert.ToInt32(splitData[98]);
			// Columns 99 to 101; a "-1" cell is an empty slot and is left out.
			if (splitData[99] != "-1") _dailyRouletteinitializationTimeList.Add(Convert.ToInt32(splitData[99]));
			// Zero is kept, since only "-1" is skipped: cells "0", "12", "-1" give [0, 12].
			if (splitData[100] != "-1") _dailyRouletteinitializationTimeList.Add(Convert.ToInt32(splitData[100]));
			if (splitData[101] != "-1") _dailyRouletteinitializationTimeList.Add(Convert.ToInt32(splitData[101]));
			// Column 102 follows the third list directly. From here to index 144, every cell must
			// be a whole number.
			_dailyRouletteUseableTime = Convert.ToInt32(splitData[102]);
			_gemRouletteRewardNo = Convert.ToInt32(splitData[103]);
			_friendDailyPresentAp = Convert.ToInt32(splitData[104]);
			_requestMakeAFriendCount = Convert.ToInt32(splitData[105]);
			_requestTakeAFriendCount = Convert.ToInt32(splitData[106]);
			_dailyDeleteFriendCount = Convert.ToInt32(splitData[107]);
			_serchFriendStandardRank = Convert.ToInt32(splitData[108]);
			_recommendFriendMinRank = Convert.ToInt32(splitData[109]);
			_friendPresentResetTime = Convert.ToInt32(splitData[110]);
			_sweepTicketMaxCount = Convert.ToInt32(splitData[111]);
			_recommendFriendRefreshTime = Convert.ToInt32(splitData[112]);
			_recommendFriendShowUpMaxCount = Convert.ToInt32(splitData[113]);
			_startHardModeRegionNo = Convert.ToInt32(splitData[114]);
			_startHardModeDungeonNo = Convert.ToInt32(splitData[115]);
			_pvPChattingDelayTime = Convert.ToInt32(splitData[116]);
			_eventGachaShopNo = Convert.ToInt32(splitData[117]);
			_startWorldNo = Convert.ToInt32(splitData[118]);
			_startHardModeWorldNo = Convert.ToInt32(splitData[119]);
			_inviteFriendMaxCount = Convert.ToInt32(splitData[120]);
			_recommendRewardStartNo = Convert.ToInt32(splitData[121]);
			_startRuinsWorldNo = Convert.ToInt32(splitData[122]);
			_startAdventWorldNo = Convert.ToInt32(splitData[123]);
			_startTutorialWorldNo = Convert.ToInt32(splitData[124]);
			_startTutorialRegionNo = Convert.ToInt32(splitData[125]);
			_endDungeonNo = Convert.ToInt32(splitData[126]);
			_openGiuldRank = Convert.ToInt32(splitData[127]);
			_openPvpRank = Convert.ToInt32(splitData[128]);
			_openRuinsRank = Convert.ToInt32(splitData[129]);
			_openAdventRank = Convert.ToInt32(splitData[130]);
			_openChallengeArenaRank = Convert.ToInt32(splitData[131]);
			_openChallengeTowerRank = Convert.ToInt32(splitData[132]);
			_pvpSeasonTermSec = Convert.ToInt32(splitData[133]);
			_returnRetentionBoxTime = Convert.ToInt32(splitData[134]);
			_dialogPassTimeSec = Convert.ToInt32(splitData[135]);
			_openRecommandUserRank = Convert.ToInt32(splitData[136]);
			_facebookMaxInviteCount = Convert.ToInt32(splitData[137]);
			_pvpForceBotMatchingLeaguePoint = Convert.ToInt32(splitData[138]);
			_freeGemGachaCoolTimeSec = Convert.ToInt32(splitData[139]);
			_freeCpGachaCoolTimeSec = Convert.ToInt32(splitData[140]);
			_specialRouletteDefaultTable = Convert.ToInt32(splitData[141]);
			_userGoldMaxLimit = Convert.ToInt32(splitData[142]);
			_creatureBookMaxSlotCount = Convert.ToInt32(splitData[143]);
			_itemBookMaxSlotCount = Convert.ToInt32(splitData[144]);
			// Kept exactly as split, with no trimming and no "-1" skip, so a "-1" cell becomes the
			// string "-1" rather than being dropped. Any text is accepted here without throwing.
			_mainBGPrefabName = splitData[145];
			_mainEffectPrefabName = splitData[146];
			// Column 147 returns to ints. This count is read separately from the text in column
			// 146, and nothing checks that the two agree.
			_mainEffectPrefabCount = Convert.ToInt32(splitData[147]);
			_highUpgradeSetValue = Convert.ToInt32(splitData[148]);
			_creatureBookFilterRarityMax = Convert.ToInt32(splitData[149]);
			_grownUpPackageStartIndex = Convert.ToInt32(splitData[150]);
			_adventurePackageStartIndex = Convert.ToInt32(splitData[151]);
			_acquiredRubyTreasureMinMultiple = Convert.ToInt32(splitData[152]);
			_acquiredRubyTreasureMaxMultiple = Convert.ToInt32(splitData[153]);
			_maxTranscendCount = Convert.ToInt32(splitData[154]);
			_startHellModeWorldNo = Convert.ToInt32(splitData[155]);
			_startHellModeRegionNo = Convert.ToInt32(splitData[156]);
			_startHellModeDungeonNo = Convert.ToInt32(splitData[157]);
			_endHardDungeonNo = Convert.ToInt32(splitData[158]);
			_creatureInventoryExpansion = Convert.ToInt32(splitData[159]);
			_weaponItemInventoryExpansion = Convert.ToInt32(splitData[160]);
			_protectInventoryExpansion = Convert.ToInt32(splitData[161]);
			_accesorryInventoryExpansion = Convert.ToInt32(splitData[162]);
			_runeInventoryExpansion = Convert.ToInt32(splitData[163]);
			_dedicatedInventoryExpansion = Convert.ToInt32(splitData[164]);
			_raidKeyBronze = Convert.ToInt32(splitData[165]);
			_raidKeySilver = Convert.ToInt32(splitData[166]);
			_raidKeyGold = Convert.ToInt32(splitData[167]);
			_upgradeItemMaxCount = Convert.ToInt32(splitData[168]);
			_afterResetPvpAndRequiredGame = Convert.ToInt32(splitData[169]);
			_minMixableRarity = Convert.ToInt32(splitData[170]);
			_gemItemGachaDefaultNo = Convert.ToInt32(splitData[171]);
			_gemItemGachaBonusNo = Convert.ToInt32(splitData[172]);
			_secondGemItemGachaBonusNo = Convert.ToInt32(splitData[173]);
			_freeGemItemGachaCoolTimeSec = Convert.ToInt32(splitData[174]);
			_eventAllItemGachaShopNo = Convert.ToInt32(splitData[175]);
			_eventWeaponItemGachaShopNo = Convert.ToInt32(splitData[176]);
			_eventProtectionItemGachaShopNo = Convert.ToInt32(splitData[177]);
			_eventAccessoryItemGachaShopNo = Convert.ToInt32(splitData[178]);
			_eventRuneItemGachaShopNo = Convert.ToInt32(splitData[179]);
			_eventWPAItemGachaShopNo = Convert.ToInt32(splitData[180]);
			_freeCpGachaIndex = Convert.ToInt32(splitData[181]);
			_freeGemCreatureGachaIndex = Convert.ToInt32(splitData[182]);
			_freeGemItemGachaIndex = Convert.ToInt32(splitData[183]);
			_runeUnlockTranscendenceCount = Convert.ToInt32(splitData[184]);
			_welcomeRewardStartNo = Convert.ToInt32(splitData[185]);
			_maxUserRank = Convert.ToInt32(splitData[186]);
			_pvPResetMinLadderScore = Convert.ToInt32(splitData[187]);
			_pvPResetMaxLadderScore = Convert.ToInt32(splitData[188]);
			_highItemUpgradeSetValue = Convert.ToInt32(splitData[189]);
			_dailyRetentionReward = Convert.ToInt32(splitData[190]);
			_gachaPushGemValue1 = Convert.ToInt32(splitData[191]);
			_gachaPushGemValue2 = Convert.ToInt32(splitData[192]);
			_firstPurchaseResetDate = Convert.ToInt32(splitData[193]);
			_challengeArenaLimitTurn = Convert.ToInt32(splitData[194]);
			_lastHellWorldNo = Convert.ToInt32(splitData[195]);
			_lastHellRegionNo = Convert.ToInt32(splitData[196]);
			_lastHellDungeonNo = Convert.ToInt32(splitData[197]);
			// Index 198 is the highest read, which is what sets the 199-cell minimum. A row one
			// cell short throws IndexOutOfRangeException here, after every earlier field has been
			// assigned.
			_suddenDeathStartTurn = Convert.ToInt32(splitData[198]);
		}

		/// <summary>
		/// Every getter returns the stored field directly, and there are no setters. Callers
		/// therefore see the values parsed from the row, except for the three lists, whose contents
		/// callers can change.
		/// </summary>
		public int no { get { return _no; } }
		public int apChargeTime { get { return _apChargeTime; } }
		public int bpChargeTime { get { return _bpChargeTime; } }
		public int gold { get { return _gold; } }
		public int cp { get { return _cp; } }
		public int gem { get { return _gem; } }
		public int startRegion { get { return _startRegion; } }
		public int startDungeon { get { return _startDungeon; } }
		public int startRuins { get { return _startRuins; } }
		public int inventorySize { get { return _inventorySize; } }
		public int deckSize { get { return _deckSize; } }
		public int fieldSkillListCount { get { return _fieldSkillListCount; } }
		public int startGetExp { get { return _startGetExp; } }
		public int tutorialDefaultRegionNo { get { return _tutorialDefaultRegionNo; } }
		public int startLeagueInfo { get { return _startLeagueInfo; } }
		public int startMMR { get { return _startMMR; } }
		public int startLadderPoint { get { return _startLadderPoint; } }
		public int battleReadyTime { get { return _battleReadyTime; } }
		public int turnLimitTime { get { return _turnLimitTime; } }
		public int battleMaxListCount { get { return _battleMaxListCount; } }
		/// <summary>
		/// The float getters return the parsed single-precision value, so exact comparisons against
		/// decimal constants such as 0.1 may not match.
		/// </summary>
		public float matchRangeDefaultRatio { get { return _matchRangeDefaultRatio; } }
		public float matchRangeAddRatio { get { return _matchRangeAddRatio; } }
		public float matchRangeMaximumRatio { get { return _matchRangeMaximumRatio; } }
		public int matchWaitingTime { get { return _matchWaitingTime; } }
		public int matchBotStandbyTime { get { return _matchBotStandbyTime; } }
		public int pvpDefaultRegionNo { get { return _pvpDefaultRegionNo; } }
		public int highLeagueInfo { get { return _highLeagueInfo; } }
		public int preseasonBattleFieldNo { get { return _preseasonBattleFieldNo; } }
		public int pVPEnergyChargeMulti { get { return _pVPEnergyChargeMulti; } }
		public int guildGenerableRank { get { return _guildGenerableRank; } }
		public int guildMaxMember { get { return _guildMaxMember; } }
		public int guildMaxNoticeCount { get { return _guildMaxNoticeCount; } }
		public int guildMarkPrefabName { get { return _guildMarkPrefabName; } }
		public int guildMaxListCount { get { return _guildMaxListCount; } }
		public int guildMaxRequestCount { get { return _guildMaxRequestCount; } }
		public int guildContributionMaxCount { get { return _guildContributionMaxCount; } }
		public int guildMaxLogListCount { get { return _guildMaxLogListCount; } }
		public int guildRaidHistoryMaxCount { get { return _guildRaidHistoryMaxCount; } }
		public int guildRaidGiveKeyCooldown { get { return _guildRaidGiveKeyCooldown; } }
		public int guildShareCooldown { get { return _guildShareCooldown; } }
		public int guildEnforceSupportMaxCount { get { return _guildEnforceSupportMaxCount; } }
		public int guildEnforceRequestMinCount { get { return _guildEnforceRequestMinCount; } }
		public int guildEnforceRequestMaxCount { get { return _guildEnforceRequestMaxCount; } }
		public int guildEnforceRequestCooldown { get { return _guildEnforceRequestCooldown; } }
		public int raidDefaultRegionNo { get { return _raidDefaultRegionNo; } }
		public int guildContributionSummonRaid { get { return _guildContributionSummonRaid; } }
		public int guildContributionEnforceRequest { get { return _guildContributionEnforceRequest; } }
		public int guildContributionRaidDealing { get { return _guildContributionRaidDealing; } }
		public int cpGachaDefaultNo { get { return _cpGachaDefaultNo; } }
		public int gemGachaDefaultNo { get { return _gemGachaDefaultNo; } }
		public int gachaBonusNo { get { return _gachaBonusNo; } }
		public int secondGachaBonusNo { get { return _secondGachaBonusNo; } }
		public int gachaBonusCount { get { return _gachaBonusCount; } }
		public int bonusCountResetRarity { get { return _bonusCountResetRarity; } }
		public int gachaDefaultNo { get { return _gachaDefaultNo; } }
		/// <summary>
		/// Returns the list object itself, not a copy. An Add or Remove by one caller changes what
		/// every later caller of this getter sees.
		/// </summary>
		public List<int> dealingForGradeList { get { return _dealingForGradeList; } }
		public int fixedRaidListNo { get { return _fixedRaidListNo; } }
		public int friendAccompanyCooldown { get { return _friendAccompanyCooldown; } }
		public int friendAccompanyLimitCount { get { return _friendAccompanyLimitCount; } }
		public int friendReward { get { return _friendReward; } }
		public int enforceRateTableNo { get { return _enforceRateTableNo; } }
		public int collectionMaxCount { get { return _collectionMaxCount; } }
		public int upgradeCreatureMaxCount { get { return _upgradeCreatureMaxCount; } }
		public int defaultEnergyChargeAmount { get { return _defaultEnergyChargeAmount; } }
		public int requestEnforceRateTableNo { get { return _requestEnforceRateTableNo; } }
		public float sameElementalBonusExpMulti { get { return _sameElementalBonusExpMulti; } }
		public float requestUpgradeBonusExpMulti { get { return _requestUpgradeBonusExpMulti; } }
		public int startVipGrade { get { return _startVipGrade; } }
		public float defaultCriticalRate { get { return _defaultCriticalRate; } }
		public int wholeChattingDefaultCount { get { return _wholeChattingDefaultCount; } }
		public int inventoryIncreaseSize { get { return _inventoryIncreaseSize; } }
		public int monthlyRewardNo { get { return _monthlyRewardNo; } }
		public int dailyAttendanceRewardNo { get { return _dailyAttendanceRewardNo; } }
		public int comeBackRewardNo { get { return _comeBackRewardNo; } }
		public int gameTipRenewalTime { get { return _gameTipRenewalTime; } }
		public int maxMixableRarity { get { return _maxMixableRarity; } }
		/// <summary>
		/// The same live list the constructor filled. It may be empty, so callers cannot count on
		/// an entry at index 0.
		/// </summary>
		public List<int> connectSNSPopupActivateList { get { return _connectSNSPopupActivateList; } }
		public int instantPopupDurationTime { get { return _instantPopupDurationTime; } }
		public int tutorialMixNo { get { return _tutorialMixNo; } }
		public int startUserRewardNo { get { return _startUserRewardNo; } }
		public int maxBuffCount { get { return _maxBuffCount; } }
		public int startChallengeArenaRegionNo { get { return _startChallengeArenaRegionNo; } }
		public int challengeArenaLimitTime { get { return _challengeArenaLimitTime; } }
		public int startChallengeTowerRegionNo { get { return _startChallengeTowerRegionNo; } }
		public int startChallengeTowerdungeonNo { get { return _startChallengeTowerdungeonNo; } }
		public int chTwTryCount { get { return _chTwTryCount; } }
		public int chTwGoldSweep { get { return _chTwGoldSweep; } }
		public int challengeArenaMaxWaveCount { get { return _challengeArenaMaxWaveCount; } }
		public int challengeArenaMaxFieldCount { get { return _challengeArenaMaxFieldCount; } }
		public int dailyRouletteRewardNo { get { return _dailyRouletteRewardNo; } }
		public int bonusRouletteRewardNo { get { return _bonusRouletteRewardNo; } }
		public int bonusRouletteCountByConsumeGem { get { return _bonusRouletteCountByConsumeGem; } }
		public int bonusRouletteDefaultCount { get { return _bonusRouletteDefaultCount; } }
		/// <summary>
		/// Also the live list, with zero to three entries in the order the sheet gave them.
		/// </summary>
		public List<int> dailyRouletteinitializationTimeList { get { return _dailyRouletteinitializationTimeList; } }
		public int dailyRouletteUseableTime { get { return _dailyRouletteUseableTime; } }
		public int gemRouletteRewardNo { get { return _gemRouletteRewardNo; } }
		public int friendDailyPresentAp { get { return _friendDailyPresentAp; } }
		public int requestMakeAFriendCount { get { return _requestMakeAFriendCount; } }
		public int requestTakeAFriendCount { get { return _requestTakeAFriendCount; } }
		public int dailyDeleteFriendCount { get { return _dailyDeleteFriendCount; } }
		public int serchFriendStandardRank { get { return _serchFriendStandardRank; } }
		public int recommendFriendMinRank { get { return _recommendFriendMinRank; } }
		public int friendPresentResetTime { get { return _friendPresentResetTime; } }
		public int sweepTicketMaxCount { get { return _sweepTicketMaxCount; } }
		public int recommendFriendRefreshTime { get { return _recommendFriendRefreshTime; } }
		public int recommendFriendShowUpMaxCount { get { return _recommendFriendShowUpMaxCount; } }
		public int startHardModeRegionNo { get { return _startHardModeRegionNo; } }
		public int startHardModeDungeonNo { get { return _startHardModeDungeonNo; } }
		public int pvPChattingDelayTime { get { return _pvPChattingDelayTime; } }
		public int eventGachaShopNo { get { return _eventGachaShopNo; } }
		public int startWorldNo { get { return _startWorldNo; } }
		public int startHardModeWorldNo { get { return _startHardModeWorldNo; } }
		public int inviteFriendMaxCount { get { return _inviteFriendMaxCount; } }
		public int recommendRewardStartNo { get { return _recommendRewardStartNo; } }
		public int startRuinsWorldNo { get { return _startRuinsWorldNo; } }
		public int startAdventWorldNo { get { return _startAdventWorldNo; } }
		public int startTutorialWorldNo { get { return _startTutorialWorldNo; } }
		public int startTutorialRegionNo { get { return _startTutorialRegionNo; } }
		public int endDungeonNo { get { return _endDungeonNo; } }
		public int openGiuldRank { get { return _openGiuldRank; } }
		public int openPvpRank { get { return _openPvpRank; } }
		public int openRuinsRank { get { return _openRuinsRank; } }
		public int openAdventRank { get { return _openAdventRank; } }
		public int openChallengeArenaRank { get { return _openChallengeArenaRank; } }
		public int openChallengeTowerRank { get { return _openChallengeTowerRank; } }
		public int pvpSeasonTermSec { get { return _pvpSeasonTermSec; } }
		public int returnRetentionBoxTime { get { return _returnRetentionBoxTime; } }
		public int dialogPassTimeSec { get { return _dialogPassTimeSec; } }
		public int openRecommandUserRank { get { return _openRecommandUserRank; } }
		public int facebookMaxInviteCount { get { return _facebookMaxInviteCount; } }
		public int pvpForceBotMatchingLeaguePoint { get { return _pvpForceBotMatchingLeaguePoint; } }
		public int freeGemGachaCoolTimeSec { get { return _freeGemGachaCoolTimeSec; } }
		public int freeCpGachaCoolTimeSec { get { return _freeCpGachaCoolTimeSec; } }
		public int specialRouletteDefaultTable { get { return _specialRouletteDefaultTable; } }
		public int userGoldMaxLimit { get { return _userGoldMaxLimit; } }
		public int creatureBookMaxSlotCount { get { return _creatureBookMaxSlotCount; } }
		public int itemBookMaxSlotCount { get { return _itemBookMaxSlotCount; } }
		/// <summary>
		/// Returns the column 145 text unchanged, as split from the row.
		/// </summary>
		public string mainBGPrefabName { get { return _mainBGPrefabName; } }
		public string mainEffectPrefabName { get { return _mainEffectPrefabName; } }
		public int mainEffectPrefabCount { get { return _mainEffectPrefabCount; } }
		public int highUpgradeSetValue { get { return _highUpgradeSetValue; } }
		public int creatureBookFilterRarityMax { get { return _creatureBookFilterRarityMax; } }
		public int grownUpPackageStartIndex { get { return _grownUpPackageStartIndex; } }
		public int adventurePackageStartIndex { get { return _adventurePackageStartIndex; } }
		public int acquiredRubyTreasureMinMultiple { get { return _acquiredRubyTreasureMinMultiple; } }
		public int acquiredRubyTreasureMaxMultiple { get { return _acquiredRubyTreasureMaxMultiple; } }
		public int maxTranscendCount { get { return _maxTranscendCount; } }
		public int startHellModeWorldNo { get { return _startHellModeWorldNo; } }
		public int startHellModeRegionNo { get { return _startHellModeRegionNo; } }
		public int startHellModeDungeonNo { get { return _startHellModeDungeonNo; } }
		public int endHardDungeonNo { get { return _endHardDungeonNo; } }
		public int creatureInventoryExpansion { get { return _creatureInventoryExpansion; } }
		public int weaponItemInventoryExpansion { get { return _weaponItemInventoryExpansion; } }
		public int protectInventoryExpansion { get { return _protectInventoryExpansion; } }
		public int accesorryInventoryExpansion { get { return _accesorryInventoryExpansion; } }
		public int runeInventoryExpansion { get { return _runeInventoryExpansion; } }
		public int dedicatedInventoryExpansion { get { return _dedicatedInventoryExpansion; } }
		public int raidKeyBronze { get { return _raidKeyBronze; } }
		public int raidKeySilver { get { return _raidKeySilver; } }
		public int raidKeyGold { get { return _raidKeyGold; } }
		public int upgradeItemMaxCount { get { return _upgradeItemMaxCount; } }
		public int afterResetPvpAndRequiredGame { get { return _afterResetPvpAndRequiredGame; } }
		public int minMixableRarity { get { return _minMixableRarity; } }
		public int gemItemGachaDefaultNo { get { return _gemItemGachaDefaultNo; } }
		public int gemItemGachaBonusNo { get { return _gemItemGachaBonusNo; } }
		public int secondGemItemGachaBonusNo { get { return _secondGemItemGachaBonusNo; } }
		public int freeGemItemGachaCoolTimeSec { get { return _freeGemItemGachaCoolTimeSec; } }
		public int eventAllItemGachaShopNo { get { return _eventAllItemGachaShopNo; } }
		public int eventWeaponItemGachaShopNo { get { return _eventWeaponItemGachaShopNo; } }
		public int eventProtectionItemGachaShopNo { get { return _eventProtectionItemGachaShopNo; } }
		public int eventAccessoryItemGachaShopNo { get { return _eventAccessoryItemGachaShopNo; } }
		public int eventRuneItemGachaShopNo { get { return _eventRuneItemGachaShopNo; } }
		public int eventWPAItemGachaShopNo { get { return _eventWPAItemGachaShopNo; } }
		public int freeCpGachaIndex { get { return _freeCpGachaIndex; } }
		public int freeGemCreatureGachaIndex { get { return _freeGemCreatureGachaIndex; } }
		public int freeGemItemGachaIndex { get { return _freeGemItemGachaIndex; } }
		public int runeUnlockTranscendenceCount { get { return _runeUnlockTranscendenceCount; } }
		public int welcomeRewardStartNo { get { return _welcomeRewardStartNo; } }
		public int maxUserRank { get { return _maxUserRank; } }
		public int pvPResetMinLadderScore { get { return _pvPResetMinLadderScore; } }
		public int pvPResetMaxLadderScore { get { return _pvPResetMaxLadderScore; } }
		public int highItemUpgradeSetValue { get { return _highItemUpgradeSetValue; } }
		public int dailyRetentionReward { get { return _dailyRetentionReward; } }
		public int gachaPushGemValue1 { get { return _gachaPushGemValue1; } }
		public int gachaPushGemValue2 { get { return _gachaPushGemValue2; } }
		public int firstPurchaseResetDate { get { return _firstPurchaseResetDate; } }
		public int challengeArenaLimitTurn { get { return _challengeArenaLimitTurn; } }
		public int lastHellWorldNo { get { return _lastHellWorldNo; } }
		public int lastHellRegionNo { get { return _lastHellRegionNo; } }
		public int lastHellDungeonNo { get { return _lastHellDungeonNo; } }
		/// <summary>
		/// A new column needs three edits kept in step: a field, a constructor line reading index
		/// 199, and a getter here.
		/// </summary>
		public int suddenDeathStartTurn { get { return _suddenDeathStartTurn; } }
	}
}
