/*
 * Loads a tab-separated text table from a Unity resource into a dictionary of TableInitCostData
 * rows, keyed by each row's no, and exposes those rows through static accessors on the singleton
 * instance. The constructor does all the parsing at once. It splits the text into lines, skips the
 * header, trims carriage returns, drops lines with fewer than two tab fields, and passes each
 * remaining field array to TableInitCostData. After that, every static getter reads the same
 * dictionary through instance, indexed by the caller's table number, and returns one int column of
 * the matching row.
 */
using System;
using System.Collections.Generic;



namespace Creatures
{
	// ================================================================================================================
	// Table
	//
	internal class TableInitCost : GSingleton<TableInitCost>
	{
		// ---- members ----
		Dictionary<int, TableInitCostData> _sheet = new Dictionary<int, TableInitCostData>();

		/// <summary>
		/// Nothing shown here ever assigns this, so localize always stays Language.None.
		/// </summary>
		Language _localize;
		public Language localize { get { return _localize; } }


		// ---- methods ----
		public TableInitCost()
		{
			// The result is cast with as, so an asset of another type yields null rather than
			// throwing a cast exception at this line.
			UnityEngine.TextAsset textAsset = ResourceLoader.LoadResource("TableData/103_InitCost", typeof(UnityEngine.TextAsset)) as UnityEngine.TextAsset;
			// Splitting on '\n' alone leaves a trailing '\r' on each line of a file saved with
			// CRLF endings, and the next step removes it. A final newline produces an empty last
			// element, which the field-count check handles.
			string[] stringLine = textAsset.text.Split('\n');
			// Starts at index 1 so the first line, the column header, is never parsed as data.
			for (int i = 1; i < stringLine.Length; ++i)
			{
				// Taking element 0 of a split on '\r' drops the carriage return and anything after
				// it, so "3\t100\r" becomes "3\t100". Without this the last field would carry a
				// '\r' into parsing.
				string[] line = stringLine[i].Split('\r'); 
					
				string[] stringFields = line[0].Split('\t');
				// A blank line splits into one empty field, and a line with no tab splits into one
				// field. Both have Length 1 and are skipped, so no row is ever built from them.
				if (stringFields.Length <= 1)
					continue;

				// Column parsing and the meaning of each position belong to TableInitCostData;
				// this loop only passes on the whole field array.
				TableInitCostData data = new TableInitCostData(stringFields);
				// Add throws ArgumentException on a duplicate no, so two rows with the same number
				// stop the load instead of one silently replacing the other. Rows added before the
				// duplicate stay in _sheet.
				_sheet.Add(data.no, data);
			}
		}

		/// <summary>
		/// Counts only the rows that survived the skips in the constructor, so the header and blank
		/// lines are not included.
		/// </summary>
		public static int GetTableCount()
		{
			return instance._sheet.Count;
		}

		/// <summary>
		/// Indexing throws KeyNotFoundException for a number that was never loaded. Code that can't
		/// be sure a row exists can use TryGetValue on the dictionary from GetSheet instead.
		/// </summary>
		public static TableInitCostData GetData(int tableNo)
		{
			return instance._sheet[tableNo];
		}

		/// <summary>
		/// Returns the live dictionary, not a copy, so anything a caller adds or removes changes
		/// what every other getter in this class sees afterwards.
		/// </summary>
		public static Dictionary<int, TableInitCostData> GetSheet()
		{
			return instance._sheet;
		}

		/// <summary>
		/// Rows are keyed by the no read at load time, so for a loaded row this gives back that
		/// same number. The lookup still throws for a missing key.
		/// </summary>
		public static int GetNo( int tableNo )
        {
			return TableInitCost.instance._sheet[tableNo].no;
        }

        /// <summary>
        /// Every per-column getter from here down follows one pattern: index the dictionary with
        /// tableNo and return one int field. There is no default, range check or conversion, so a
        /// missing row throws KeyNotFoundException instead of returning 0.
        /// </summary>
        public static int GetInventoryExpantionGem(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].inventoryExpantionGem;
        }

        public static int GetDeckExpationGem(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].deckExpationGem;
        }

        public static int GetContinuePlayGem(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].continuePlayGem;
        }

        public static int GetRaidLastAttackGem(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].raidLastAttackGem;
        }

        public static int GetGuildCreateGold(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].guildCreateGold;
        }

        public static int GetBattleCostBp(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].battleCostBp;
        }

        public static int GetCooldownBaseTime(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].cooldownBaseTime;
        }

        public static int GetCooldownResetCostGem(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].cooldownResetCostGem;
        }

        public static int GetContinueGachaGem(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].continueGachaGem;
        }

        public static int GetMaxUpgradeRewardGem(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].maxUpgradeRewardGem;
        }

        public static int GetOverChatGem(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].overChatGem;
        }

        /// <summary>
        /// The getters whose names start with Test read from the same row and in the same way as
        /// all the others; nothing in this class treats them differently.
        /// </summary>
        public static int GetTestCpGachaNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].testCpGachaNo;
        }

        public static int GetTestGemGachaNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].testGemGachaNo;
        }

        public static int GetTestGemChargeNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].testGemChargeNo;
        }

        public static int GetTestGoldChargeNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].testGoldChargeNo;
        }

        public static int GetTestApChargeNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].testApChargeNo;
        }

        public static int GetTestBpCharge(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].testBpCharge;
        }

        public static int GetRequestCollTimeReset(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].requestCollTimeReset;
        }

        public static int GetFriendJoinCoolTimeReset(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].friendJoinCoolTimeReset;
        }

        public static int GetNickNameChangGem(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].nickNameChangGem;
        }

        public static int GetGuildNameChangeGem(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].guildNameChangeGem;
        }

        public static int GetDummyFriendJoinGold(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].dummyFriendJoinGold;
        }

        public static int GetVipRefreshGem(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].vipRefreshGem;
        }

        public static int GetChallengeArenaEnterBp(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].challengeArenaEnterBp;
        }

        /// <summary>
        /// Values come back exactly as TableInitCostData stored them. Whether a column is a count,
        /// a cost or a time in some unit is decided there and by callers, not here.
        /// </summary>
        public static int GetUseRouletteFree(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].useRouletteFree;
        }

        public static int GetUseRouletteGem(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].useRouletteGem;
        }

        public static int GetInviteFriendReward(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].inviteFriendReward;
        }

        public static int GetFirstPurchaseRewardNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].firstPurchaseRewardNo;
        }

        public static int GetSmsPurchaseItemNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].smsPurchaseItemNo;
        }

        public static int GetUseSpecialRouletteGem(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].useSpecialRouletteGem;
        }

        public static int GetRetrySpecialRoulette(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].retrySpecialRoulette;
        }

        public static int GetCpStreakGachaItemNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].cpStreakGachaItemNo;
        }

        public static int GetChangeAbilityCooltime(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].changeAbilityCooltime;
        }

        public static int GetChangeAbilityCooltimeRubyValue(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].changeAbilityCooltimeRubyValue;
        }

        public static int GetChallengeTowerSweepTicket(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].challengeTowerSweepTicket;
        }

        public static int GetGuildRejoinCoolTime(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].guildRejoinCoolTime;
        }

        public static int GetGuildMasterAuthorityAutoDelegation(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].guildMasterAuthorityAutoDelegation;
        }

        public static int GetGuildMaxLevelControl(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].guildMaxLevelControl;
        }

        public static int GetSweepInfiniteTowerControlGoldChest(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].sweepInfiniteTowerControlGoldChest;
        }

        public static int GetLuckyRubyFestivalItemFirstIndex(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].luckyRubyFestivalItemFirstIndex;
        }

        public static int GetChTwTryCountRecharge(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].chTwTryCountRecharge;
        }

        public static int GetContinueItemGachaGem(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].continueItemGachaGem;
        }

        /// <summary>
        /// Each of these getters does its own dictionary lookup. Code that needs several columns of
        /// one row can call GetData once and read the fields directly, which avoids repeated
        /// hashing and repeated missing-key checks.
        /// </summary>
        public static int GetFullCreatueInventoryReturnCost(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].fullCreatueInventoryReturnCost;
        }

        public static int GetFullWeaponInventoryReturnCost(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].fullWeaponInventoryReturnCost;
        }

        public static int GetFullProtectionInventoryReturnCost(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].fullProtectionInventoryReturnCost;
        }

        public static int GetFullAccessoryInventoryReturnCost(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].fullAccessoryInventoryReturnCost;
        }

        public static int GetFullRuneInventoryReturnCost(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].fullRuneInventoryReturnCost;
        }

        public static int GetCpStreakCreatureGachaItemNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].cpStreakCreatureGachaItemNo;
        }

        public static int GetCreature11GachaStreakIndex(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].creature11GachaStreakIndex;
        }

        public static int GetCreatureItem11GachaStreakIndex(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].creatureItem11GachaStreakIndex;
        }

        public static int GetCreatureGachaIndex(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].creatureGachaIndex;
        }

        public static int GetCreatureItemGachaIndex(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].creatureItemGachaIndex;
        }

        public static int GetSpecialCreatureFixIndex(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].specialCreatureFixIndex;
        }

        /// <summary>
        /// The store-specific package getters through the end of the class differ only in which
        /// field they read. Choosing the one that fits the running platform is left entirely to the
        /// caller.
        /// </summary>
        public static int GetOneStoreMonthlyTicketItemNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].oneStoreMonthlyTicketItemNo;
        }

        public static int GetOneStoreGrownupPackageNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].oneStoreGrownupPackageNo;
        }

        public static int GetOneStoreAdventurePackageNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].oneStoreAdventurePackageNo;
        }

        public static int GetGlobalMonthlyTicketItemNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].globalMonthlyTicketItemNo;
        }

        public static int GetGlobalGrownUpPackageNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].globalGrownUpPackageNo;
        }

        public static int GetGlobalAdventurePackageNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].globalAdventurePackageNo;
        }

        public static int GetKorIOSMonthlyTicketItemNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].korIOSMonthlyTicketItemNo;
        }

        public static int GetKorGoogleMonthlyTicketItemNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].korGoogleMonthlyTicketItemNo;
        }

        public static int GetKorGoogleGrownUpPackageNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].korGoogleGrownUpPackageNo;
        }

        public static int GetKorGoogleAdventurePackageNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].korGoogleAdventurePackageNo;
        }

        public static int GetKorGoogleSubstancePackageNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].korGoogleSubstancePackageNo;
        }

        public static int GetPGMonthlyTicketItemNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].pGMonthlyTicketItemNo;
        }

        public static int GetPgAdventurePackageNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].pgAdventurePackageNo;
        }

        public static int GetPgGrownUpPackageNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].pgGrownUpPackageNo;
        }

        public static int GetPgSubstancePackageNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].pgSubstancePackageNo;
        }

        public static int GetMjMonthlyTicketItemNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].mjMonthlyTicketItemNo;
        }

        public static int GetMjAdventurePackageNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].mjAdventurePackageNo;
        }

        public static int GetMjGrownUpPackageNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].mjGrownUpPackageNo;
        }

        public static int GetMjSubstancePackageNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].mjSubstancePackageNo;
        }

        public static int GetGlMonthlyTicketItemNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].glMonthlyTicketItemNo;
        }

        public static int GetGlAdventurePackageNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].glAdventurePackageNo;
        }

        public static int GetGlGrownUpPackageNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].glGrownUpPackageNo;
        }

        /// <summary>
        /// Adding a column means adding a field on TableInitCostData and a getter here in the same
        /// shape, since the constructor passes each row's fields through without looking at them.
        /// </summary>
        public static int GetGlSubstancePackageNo(int tableNo)
        {
            return TableInitCost.instance._sheet[tableNo].glSubstancePackageNo;
        }
	}
}
