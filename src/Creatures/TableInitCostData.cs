/*
 * Turns one tab-split row of the init cost sheet into a record of integers that no method changes
 * after construction. The constructor reads cells 0 to 76 strictly by position, each through
 * Convert.ToInt32. The getters return the stored values unchanged; no value is derived from
 * another or combined later. Because every field is an int, each cell must hold a whole number.
 * Because columns are matched by position alone, inserting a column in the sheet means shifting
 * every later index.
 */
using System;

//103_InitCost
namespace Creatures
{
	/// <summary>
	/// One row of the init cost table: prices, package and test item numbers.
	/// The row needs at least 77 columns, in the order of the fields below.
	/// </summary>
	public class TableInitCostData
	{
		/// <summary>
		/// Column 0. It is stored as parsed, with no check for repeats across rows.
		/// </summary>
		protected int _no;
		/// <summary>
		/// Fields from here to _overChatGem take columns 1 to 11 in declaration order. Nothing
		/// links a field to its column except that order, so the field list and the constructor's
		/// indices must be kept in step.
		/// </summary>
		protected int _inventoryExpantionGem;
		protected int _deckExpationGem;
		protected int _continuePlayGem;
		protected int _raidLastAttackGem;
		protected int _guildCreateGold;
		protected int _battleCostBp;
		protected int _cooldownBaseTime;
		protected int _cooldownResetCostGem;
		protected int _continueGachaGem;
		protected int _maxUpgradeRewardGem;
		protected int _overChatGem;
		/// <summary>
		/// Columns 12 to 17 follow directly. Like every field here, they accept zero and negative
		/// numbers, because nothing after Convert.ToInt32 checks a range.
		/// </summary>
		protected int _testCpGachaNo;
		protected int _testGemGachaNo;
		protected int _testGemChargeNo;
		protected int _testGoldChargeNo;
		protected int _testApChargeNo;
		protected int _testBpCharge;
		/// <summary>
		/// Columns 18 to 29 run from _requestCollTimeReset to _smsPurchaseItemNo. Costs, counts and
		/// times sit side by side, and this class attaches no unit to any of them.
		/// </summary>
		protected int _requestCollTimeReset;
		protected int _friendJoinCoolTimeReset;
		protected int _nickNameChangGem;
		protected int _guildNameChangeGem;
		protected int _dummyFriendJoinGold;
		protected int _vipRefreshGem;
		protected int _challengeArenaEnterBp;
		protected int _useRouletteFree;
		protected int _useRouletteGem;
		protected int _inviteFriendReward;
		protected int _firstPurchaseRewardNo;
		protected int _smsPurchaseItemNo;
		/// <summary>
		/// Columns 30 to 42 run from _useSpecialRouletteGem to _continueItemGachaGem, with no gaps.
		/// </summary>
		protected int _useSpecialRouletteGem;
		protected int _retrySpecialRoulette;
		protected int _cpStreakGachaItemNo;
		protected int _changeAbilityCooltime;
		protected int _changeAbilityCooltimeRubyValue;
		protected int _challengeTowerSweepTicket;
		protected int _guildRejoinCoolTime;
		protected int _guildMasterAuthorityAutoDelegation;
		protected int _guildMaxLevelControl;
		protected int _sweepInfiniteTowerControlGoldChest;
		protected int _luckyRubyFestivalItemFirstIndex;
		protected int _chTwTryCountRecharge;
		protected int _continueItemGachaGem;
		/// <summary>
		/// The five return-cost fields take columns 43 to 47 in the order declared.
		/// </summary>
		protected int _fullCreatueInventoryReturnCost;
		protected int _fullWeaponInventoryReturnCost;
		protected int _fullProtectionInventoryReturnCost;
		protected int _fullAccessoryInventoryReturnCost;
		protected int _fullRuneInventoryReturnCost;
		/// <summary>
		/// Columns 48 to 53 run from _cpStreakCreatureGachaItemNo to _specialCreatureFixIndex.
		/// </summary>
		protected int _cpStreakCreatureGachaItemNo;
		protected int _creature11GachaStreakIndex;
		protected int _creatureItem11GachaStreakIndex;
		protected int _creatureGachaIndex;
		protected int _creatureItemGachaIndex;
		protected int _specialCreatureFixIndex;
		/// <summary>
		/// Columns 54 to 76 fill these 23 fields one to one. No method in this class chooses among
		/// them, so a caller must pick the getter it needs itself.
		/// </summary>
		protected int _oneStoreMonthlyTicketItemNo;
		protected int _oneStoreGrownupPackageNo;
		protected int _oneStoreAdventurePackageNo;
		protected int _globalMonthlyTicketItemNo;
		protected int _globalGrownUpPackageNo;
		protected int _globalAdventurePackageNo;
		protected int _korIOSMonthlyTicketItemNo;
		protected int _korGoogleMonthlyTicketItemNo;
		protected int _korGoogleGrownUpPackageNo;
		protected int _korGoogleAdventurePackageNo;
		protected int _korGoogleSubstancePackageNo;
		protected int _pGMonthlyTicketItemNo;
		protected int _pgAdventurePackageNo;
		protected int _pgGrownUpPackageNo;
		protected int _pgSubstancePackageNo;
		protected int _mjMonthlyTicketItemNo;
		protected int _mjAdventurePackageNo;
		protected int _mjGrownUpPackageNo;
		protected int _mjSubstancePackageNo;
		protected int _glMonthlyTicketItemNo;
		protected int _glAdventurePackageNo;
		protected int _glGrownUpPackageNo;
		protected int _glSubstancePackageNo;

		/// <summary>
		/// Convert.ToInt32 allows surrounding spaces and a leading sign. It throws FormatException
		/// for an empty cell or a decimal such as "2.5", and OverflowException above 2147483647 or
		/// below -2147483648. A row with fewer than 77 cells throws IndexOutOfRangeException at the
		/// first index past its end, so no object is returned. Cells after index 76 are ignored.
		/// </summary>
		public TableInitCostData(string[] splitData)
		{
			// Example: "300" is stored as 300, and "300 " is also stored as 300 because trailing
			// spaces are allowed. "3e2" and an empty cell both throw FormatException.
			_no = Convert.ToInt32(splitData[0]);
			_inventoryExpantionGem = Convert.ToInt32(splitData[1]);
			_deckExpationGem = Convert.ToInt32(splitData[2]);
			_continuePlayGem = Convert.ToInt32(splitData[3]);
			_raidLastAttackGem = Convert.ToInt32(splitData[4]);
			_guildCreateGold = Convert.ToInt32(splitData[5]);
			_battleCostBp = Convert.ToInt32(splitData[6]);
			_cooldownBaseTime = Convert.ToInt32(splitData[7]);
			_cooldownResetCostGem = Convert.ToInt32(splitData[8]);
			_continueGachaGem = Convert.ToInt32(splitData[9]);
			_maxUpgradeRewardGem = Convert.ToInt32(splitData[10]);
			_overChatGem = Convert.ToInt32(splitData[11]);
			_testCpGachaNo = Convert.ToInt32(splitData[12]);
			_testGemGachaNo = Convert.ToInt32(splitData[13]);
			_testGemChargeNo = Convert.ToInt32(splitData[14]);
			_testGoldChargeNo = Convert.ToInt32(splitData[15]);
			_testApChargeNo = Convert.ToInt32(splitData[16]);
			_testBpCharge = Convert.ToInt32(splitData[17]);
			// Here "-1" gets no special handling: a "-1" cell in any column of this row is stored
			// as the number -1.
			_requestCollTimeReset = Convert.ToInt32(splitData[18]);
			_friendJoinCoolTimeReset = Convert.ToInt32(splitData[19]);
			_nickNameChangGem = Convert.ToInt32(splitData[20]);
			_guildNameChangeGem = Convert.ToInt32(splitData[21]);
			_dummyFriendJoinGold = Convert.ToInt32(splitData[22]);
			_vipRefreshGem = Convert.ToInt32(splitData[23]);
			_challengeArenaEnterBp = Convert.ToInt32(splitData[24]);
			_useRouletteFree = Convert.ToInt32(splitData[25]);
			_useRouletteGem = Convert.ToInt32(splitData[26]);
			_inviteFriendReward = Convert.ToInt32(splitData[27]);
			_firstPurchaseRewardNo = Convert.ToInt32(splitData[28]);
			_smsPurchaseItemNo = Convert.ToInt32(splitData[29]);
			_useSpecialRouletteGem = Convert.ToInt32(splitData[30]);
			_retrySpecialRoulette = Convert.ToInt32(splitData[31]);
			_cpStreakGachaItemNo = Convert.ToInt32(splitData[32]);
			_changeAbilityCooltime = Convert.ToInt32(splitData[33]);
			_changeAbilityCooltimeRubyValue = Convert.ToInt32(splitData[34]);
			_challengeTowerSweepTicket = Convert.ToInt32(splitData[35]);
			_guildRejoinCoolTime = Convert.ToInt32(splitData[36]);
			_guildMasterAuthorityAutoDelegation = Convert.ToInt32(splitData[37]);
			_guildMaxLevelControl = Convert.ToInt32(splitData[38]);
			_sweepInfiniteTowerControlGoldChest = Convert.ToInt32(splitData[39]);
			// The constructor assigns each field once, in column order, so a failing cell leaves
			// the fields after it unassigned. The unfinished object is never returned.
			_luckyRubyFestivalItemFirstIndex = Convert.ToInt32(splitData[40]);
			_chTwTryCountRecharge = Convert.ToInt32(splitData[41]);
			_continueItemGachaGem = Convert.ToInt32(splitData[42]);
			_fullCreatueInventoryReturnCost = Convert.ToInt32(splitData[43]);
			_fullWeaponInventoryReturnCost = Convert.ToInt32(splitData[44]);
			_fullProtectionInventoryReturnCost = Convert.ToInt32(splitData[45]);
			_fullAccessoryInventoryReturnCost = Convert.ToInt32(splitData[46]);
			_fullRuneInventoryReturnCost = Convert.ToInt32(splitData[47]);
			_cpStreakCreatureGachaItemNo = Convert.ToInt32(splitData[48]);
			_creature11GachaStreakIndex = Convert.ToInt32(splitData[49]);
			_creatureItem11GachaStreakIndex = Convert.ToInt32(splitData[50]);
			_creatureGachaIndex = Convert.ToInt32(splitData[51]);
			_creatureItemGachaIndex = Convert.ToInt32(splitData[52]);
			_specialCreatureFixIndex = Convert.ToInt32(splitData[53]);
			// The package and ticket numbers are stored as plain ints. Nothing here checks that
			// they name existing rows of any other table.
			_oneStoreMonthlyTicketItemNo = Convert.ToInt32(splitData[54]);
			_oneStoreGrownupPackageNo = Convert.ToInt32(splitData[55]);
			_oneStoreAdventurePackageNo = Convert.ToInt32(splitData[56]);
			_globalMonthlyTicketItemNo = Convert.ToInt32(splitData[57]);
			_globalGrownUpPackageNo = Convert.ToInt32(splitData[58]);
			_globalAdventurePackageNo = Convert.ToInt32(splitData[59]);
			_korIOSMonthlyTicketItemNo = Convert.ToInt32(splitData[60]);
			_korGoogleMonthlyTicketItemNo = Convert.ToInt32(splitData[61]);
			_korGoogleGrownUpPackageNo = Convert.ToInt32(splitData[62]);
			_korGoogleAdventurePackageNo = Convert.ToInt32(splitData[63]);
			_korGoogleSubstancePackageNo = Convert.ToInt32(splitData[64]);
			_pGMonthlyTicketItemNo = Convert.ToInt32(splitData[65]);
			_pgAdventurePackageNo = Convert.ToInt32(splitData[66]);
			_pgGrownUpPackageNo = Convert.ToInt32(splitData[67]);
			_pgSubstancePackageNo = Convert.ToInt32(splitData[68]);
			_mjMonthlyTicketItemNo = Convert.ToInt32(splitData[69]);
			_mjAdventurePackageNo = Convert.ToInt32(splitData[70]);
			_mjGrownUpPackageNo = Convert.ToInt32(splitData[71]);
			_mjSubstancePackageNo = Convert.ToInt32(splitData[72]);
			_glMonthlyTicketItemNo = Convert.ToInt32(splitData[73]);
			_glAdventurePackageNo = Convert.ToInt32(splitData[74]);
			_glGrownUpPackageNo = Convert.ToInt32(splitData[75]);
			// Index 76 is the highest read, which is what sets the 77-cell minimum for a row.
			_glSubstancePackageNo = Convert.ToInt32(splitData[76]);
		}

		/// <summary>
		/// Each getter returns the value stored by the constructor. There are no setters, and no
		/// method in this class reassigns a field, so an instance keeps its parsed values for its
		/// whole life.
		/// </summary>
		public int no { get { return _no; } }
		public int inventoryExpantionGem { get { return _inventoryExpantionGem; } }
		public int deckExpationGem { get { return _deckExpationGem; } }
		public int continuePlayGem { get { return _continuePlayGem; } }
		public int raidLastAttackGem { get { return _raidLastAttackGem; } }
		public int guildCreateGold { get { return _guildCreateGold; } }
		public int battleCostBp { get { return _battleCostBp; } }
		public int cooldownBaseTime { get { return _cooldownBaseTime; } }
		public int cooldownResetCostGem { get { return _cooldownResetCostGem; } }
		public int continueGachaGem { get { return _continueGachaGem; } }
		public int maxUpgradeRewardGem { get { return _maxUpgradeRewardGem; } }
		public int overChatGem { get { return _overChatGem; } }
		public int testCpGachaNo { get { return _testCpGachaNo; } }
		public int testGemGachaNo { get { return _testGemGachaNo; } }
		public int testGemChargeNo { get { return _testGemChargeNo; } }
		public int testGoldChargeNo { get { return _testGoldChargeNo; } }
		public int testApChargeNo { get { return _testApChargeNo; } }
		public int testBpCharge { get { return _testBpCharge; } }
		public int requestCollTimeReset { get { return _requestCollTimeReset; } }
		public int friendJoinCoolTimeReset { get { return _friendJoinCoolTimeReset; } }
		public int nickNameChangGem { get { return _nickNameChangGem; } }
		public int guildNameChangeGem { get { return _guildNameChangeGem; } }
		public int dummyFriendJoinGold { get { return _dummyFriendJoinGold; } }
		public int vipRefreshGem { get { return _vipRefreshGem; } }
		public int challengeArenaEnterBp { get { return _challengeArenaEnterBp; } }
		public int useRouletteFree { get { return _useRouletteFree; } }
		public int useRouletteGem { get { return _useRouletteGem; } }
		public int inviteFriendReward { get { return _inviteFriendReward; } }
		public int firstPurchaseRewardNo { get { return _firstPurchaseRewardNo; } }
		public int smsPurchaseItemNo { get { return _smsPurchaseItemNo; } }
		public int useSpecialRouletteGem { get { return _useSpecialRouletteGem; } }
		public int retrySpecialRoulette { get { return _retrySpecialRoulette; } }
		public int cpStreakGachaItemNo { get { return _cpStreakGachaItemNo; } }
		public int changeAbilityCooltime { get { return _changeAbilityCooltime; } }
		public int changeAbilityCooltimeRubyValue { get { return _changeAbilityCooltimeRubyValue; } }
		public int challengeTowerSweepTicket { get { return _challengeTowerSweepTicket; } }
		public int guildRejoinCoolTime { get { return _guildRejoinCoolTime; } }
		public int guildMasterAuthorityAutoDelegation { get { return _guildMasterAuthorityAutoDelegation; } }
		public int guildMaxLevelControl { get { return _guildMaxLevelControl; } }
		public int sweepInfiniteTowerControlGoldChest { get { return _sweepInfiniteTowerControlGoldChest; } }
		public int luckyRubyFestivalItemFirstIndex { get { return _luckyRubyFestivalItemFirstIndex; } }
		public int chTwTryCountRecharge { get { return _chTwTryCountRecharge; } }
		public int continueItemGachaGem { get { return _continueItemGachaGem; } }
		/// <summary>
		/// The getters keep the constructor's column order, so the getter for a given column sits
		/// in the same relative place as its field and its constructor line.
		/// </summary>
		public int fullCreatueInventoryReturnCost { get { return _fullCreatueInventoryReturnCost; } }
		public int fullWeaponInventoryReturnCost { get { return _fullWeaponInventoryReturnCost; } }
		public int fullProtectionInventoryReturnCost { get { return _fullProtectionInventoryReturnCost; } }
		public int fullAccessoryInventoryReturnCost { get { return _fullAccessoryInventoryReturnCost; } }
		public int fullRuneInventoryReturnCost { get { return _fullRuneInventoryReturnCost; } }
		public int cpStreakCreatureGachaItemNo { get { return _cpStreakCreatureGachaItemNo; } }
		public int creature11GachaStreakIndex { get { return _creature11GachaStreakIndex; } }
		public int creatureItem11GachaStreakIndex { get { return _creatureItem11GachaStreakIndex; } }
		public int creatureGachaIndex { get { return _creatureGachaIndex; } }
		public int creatureItemGachaIndex { get { return _creatureItemGachaIndex; } }
		public int specialCreatureFixIndex { get { return _specialCreatureFixIndex; } }
		public int oneStoreMonthlyTicketItemNo { get { return _oneStoreMonthlyTicketItemNo; } }
		public int oneStoreGrownupPackageNo { get { return _oneStoreGrownupPackageNo; } }
		public int oneStoreAdventurePackageNo { get { return _oneStoreAdventurePackageNo; } }
		public int globalMonthlyTicketItemNo { get { return _globalMonthlyTicketItemNo; } }
		public int globalGrownUpPackageNo { get { return _globalGrownUpPackageNo; } }
		public int globalAdventurePackageNo { get { return _globalAdventurePackageNo; } }
		public int korIOSMonthlyTicketItemNo { get { return _korIOSMonthlyTicketItemNo; } }
		public int korGoogleMonthlyTicketItemNo { get { return _korGoogleMonthlyTicketItemNo; } }
		public int korGoogleGrownUpPackageNo { get { return _korGoogleGrownUpPackageNo; } }
		public int korGoogleAdventurePackageNo { get { return _korGoogleAdventurePackageNo; } }
		public int korGoogleSubstancePackageNo { get { return _korGoogleSubstancePackageNo; } }
		public int pGMonthlyTicketItemNo { get { return _pGMonthlyTicketItemNo; } }
		public int pgAdventurePackageNo { get { return _pgAdventurePackageNo; } }
		public int pgGrownUpPackageNo { get { return _pgGrownUpPackageNo; } }
		public int pgSubstancePackageNo { get { return _pgSubstancePackageNo; } }
		public int mjMonthlyTicketItemNo { get { return _mjMonthlyTicketItemNo; } }
		public int mjAdventurePackageNo { get { return _mjAdventurePackageNo; } }
		public int mjGrownUpPackageNo { get { return _mjGrownUpPackageNo; } }
		public int mjSubstancePackageNo { get { return _mjSubstancePackageNo; } }
		public int glMonthlyTicketItemNo { get { return _glMonthlyTicketItemNo; } }
		public int glAdventurePackageNo { get { return _glAdventurePackageNo; } }
		public int glGrownUpPackageNo { get { return _glGrownUpPackageNo; } }
		/// <summary>
		/// A new column needs three edits kept in step: a field, a constructor line reading index
		/// 77, and a getter here.
		/// </summary>
		public int glSubstancePackageNo { get { return _glSubstancePackageNo; } }
	}
}
