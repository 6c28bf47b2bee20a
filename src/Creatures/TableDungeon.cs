/*
 * Loads the dungeon table from a tab-separated text resource into a dictionary keyed by dungeon
 * number, then overlays translated text from a per-language resource through ReloadStringSheet.
 * The static getters all read through GSingleton<TableDungeon>.instance and index the dictionary
 * directly, so an unknown number throws KeyNotFoundException. Only GetData, GetSheet,
 * GetDungeonName, GetDungeonDifficulty and GetDungeonDescription first compare the applied
 * language with StringTableLoader's current one and reload the text when they differ; the other
 * getters return whatever is stored. ComposeRandomArea builds a sequence of area numbers from a
 * dungeon's area lists, either drawn at random or taken in order, depending on its DungeonType.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Creatures
{
	/// <summary>
	/// 던전 테이블 데이타 셋팅
	/// </summary>
	internal class TableDungeon : GSingleton<TableDungeon>
	{
		/// <summary>
		/// Language whose strings were last applied to the records; ReloadStringSheet compares
		/// against it to skip a reload when the language has not changed.
		/// </summary>
		private Language _localize;

		/// <summary>
		/// Translated columns of the last loaded language, keyed by dungeon number, with column 0
		/// (the number) removed; cleared on each language change.
		/// </summary>
		private Dictionary<int, List<string>> _stringSheet = new Dictionary<int, List<string>>();
		/// <summary>
		/// Every parsed dungeon row keyed by its own number, so GetNo(n) returns n for any key
		/// present.
		/// </summary>
		private Dictionary<int, TableDungeonData> _sheet = new Dictionary<int, TableDungeonData>();

		/// <summary>
		/// Row 0 is skipped as a header; each remaining line has any trailing '\r' cut off by
		/// splitting on it and keeping the first part, then is split on tabs.
		/// </summary>
		public TableDungeon()
		{
			TextAsset file = (TextAsset)ResourceLoader.LoadResource("TableData/201_Dungeon", typeof(TextAsset));
			string[] lines = file.text.Split('\n');

			for (int i = 1; i < lines.Length; i++)
			{
				string[] line = lines[i].Split('\r');
				string[] sheets = line[0].Split('\t');

				// A blank or single-field line, such as the empty string after a final newline, is
				// skipped rather than parsed.
				if (sheets.Length <= 1) continue;

				TableDungeonData data = new TableDungeonData(sheets);
				// Dictionary.Add throws ArgumentException if two rows share a number, so numbers
				// in the resource must be unique.
				_sheet.Add(data.no, data);
			}

			// Applies the current language's text right after the base rows exist, because
			// ReloadStringSheet writes into records already in _sheet.
			ReloadStringSheet(GSingleton<StringTableLoader>.instance.curLanguage);
		}

		public Language localize { get { return _localize; } }

		public static int GetTableCount()
		{
			return GSingleton<TableDungeon>.instance._sheet.Count;
		}

		public static TableDungeonData GetData(int tableNo)
		{
			// Lazy refresh: if the language changed since the last load, the text is reloaded
			// before the record is returned.
			if (GSingleton<TableDungeon>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage)
				GSingleton<TableDungeon>.instance.ReloadStringSheet(GSingleton<StringTableLoader>.instance.curLanguage);

			return GSingleton<TableDungeon>.instance._sheet[tableNo];
		}

		/// <summary>
		/// Returns the live dictionary after the same language check, so callers see the records
		/// themselves, not a copy.
		/// </summary>
		public static Dictionary<int, TableDungeonData> GetSheet()
		{
			if (GSingleton<TableDungeon>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage)
				GSingleton<TableDungeon>.instance.ReloadStringSheet(GSingleton<StringTableLoader>.instance.curLanguage);

			return GSingleton<TableDungeon>.instance._sheet;
		}

		public static int GetNo(int tableNo)
		{
			return GSingleton<TableDungeon>.instance._sheet[tableNo].no;
		}

		public static string GetDungeonName(int tableNo)
		{
		    if (GSingleton<TableDungeon>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage)
                GSingleton<TableDungeon>.instance.ReloadStringSheet(GSingleton<StringTableLoader>.instance.curLanguage);
			return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonName;
		}

		public static string GetDungeonDifficulty(int tableNo)
		{
            if (GSingleton<TableDungeon>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage)
                GSingleton<TableDungeon>.instance.ReloadStringSheet(GSingleton<StringTableLoader>.instance.curLanguage);
			return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonDifficulty;
		}

		public static DungeonType GetType(int tableNo)
		{
			return GSingleton<TableDungeon>.instance._sheet[tableNo].type;
		}

        public static int GetDungeonOpenRank(int tableNo)
		{
			return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonOpenRank;
		}

        public static int GetRequireVipGrade(int tableNo)
		{
			return GSingleton<TableDungeon>.instance._sheet[tableNo].requireVipGrade;
		}

		public static ElementalType GetElemental(int tableNo)
		{
			return GSingleton<TableDungeon>.instance._sheet[tableNo].elemental;
		}

        public static int GetDungeonLevel(int tableNo)
		{
			return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonLevel;
		}

		public static int GetReqAp(int tableNo)
		{
			return GSingleton<TableDungeon>.instance._sheet[tableNo].reqAp;
		}

		public static int GetRegionNo(int tableNo)
		{
			return GSingleton<TableDungeon>.instance._sheet[tableNo].regionNo;
		}

		public static int GetAreaCount(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].areaCount;
		}

		public static int GetLinkedDungeonNo(int tableNo)
		{
			return GSingleton<TableDungeon>.instance._sheet[tableNo].linkedDungeonNo;
		}

		public static List<int> GetAreaNoList(int tableNo)
		{
			return GSingleton<TableDungeon>.instance._sheet[tableNo].areaNoList;
		}

		/// <summary>
		/// order is a zero-based index into the area list; out of range throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static int GetAreaNoByOrder(int tableNo, int order)
		{
			return GSingleton<TableDungeon>.instance._sheet[tableNo].areaNoList[order];
		}

		public static List<int> GetLastAreaNoList(int tableNo)
		{
			return GSingleton<TableDungeon>.instance._sheet[tableNo].lastAreaNoList;
		}

		/// <summary>
		/// Zero-based like GetAreaNoByOrder; ComposeRandomArea's in-order branch always passes 0.
		/// </summary>
		public static int GetLastAreaNoByOrder(int tableNo, int order)
		{
			return GSingleton<TableDungeon>.instance._sheet[tableNo].lastAreaNoList[order];
		}

		public static string GetDungeonFolder(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonFolder;
		}

		public static string GetDungeonBg(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonBg;
		}

        public static string GetDungeonTileName(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonTileName;
		}

		public static string GetFieldIllustImg(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].fieldIllustImg;
		}

        public static string GetPreDungeonDialogue(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].preDungeonDialogue;
		}

        public static string GetPreBossDialogue(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].preBossDialogue;
		}

        public static string GetPostBossDialogue(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].postBossDialogue;
		}

        public static string GetPostDungeonDialogue(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].postDungeonDialogue;
		}

        public static string GetDungeonBgmName(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonBgmName;
		}

        public static int GetCreatureExp(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].creatureExp;
		}

        public static TutorialNo GetGameTutorialNo(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].gameTutorialNo;
		}

        public static string GetGameTutorialFile(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].gameTutorialFile;
		}

        public static string GetDungeonBannerBoardName(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonBannerBoardName;
		}

        public static string GetDungeonBossPotraitBoardName(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonBossPotraitBoardName;
		}

        public static int GetDungeonSkillForMove(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonSkillForMove;
		}

        public static List<int> GetDungeonBuffList(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonBuffList;
		}

        public static int GetDungeonBuffByOrder(int tableNo, int order)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonBuffList[order];
		}

        public static string GetDungeonDescription(int tableNo)
		{
            if (GSingleton<TableDungeon>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage)
                GSingleton<TableDungeon>.instance.ReloadStringSheet(GSingleton<StringTableLoader>.instance.curLanguage);
            return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonDescription;
		}

        public static int GetEnterCount(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].enterCount;
		}

        public static ItemType GetDungeonClearRewardType(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonClearRewardType;
		}

        public static int GetDungeonClearRewardNo(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonClearRewardNo;
		}

        public static int GetDungeonClearRewardAmount(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonClearRewardAmount;
		}

        public static string GetDungeonBannerAddName(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonBannerAddName;
		}

        public static int GetDungeonCreatureReinforce(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonCreatureReinforce;
		}

        public static int GetDungeonCreatureSkillLv(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].dungeonCreatureSkillLv;
		}

        public static int GetGoldGradeGold(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].goldGradeGold;
		}

        public static int GetSilverGradeGold(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].silverGradeGold;
		}

        public static int GetBronzeGradeGold(int tableNo)
		{
            return GSingleton<TableDungeon>.instance._sheet[tableNo].bronzeGradeGold;
		}

		/// <summary>
		/// Language.None and the already-applied language both return early, so repeated getter
		/// calls cost only the comparison.
		/// </summary>
		public void ReloadStringSheet(Language nation)
		{
			if (nation == Language.None) return;
			if (_localize == nation) return;

			// _localize is set before the file is read, so from here on the getters' language
			// check treats this language as applied.
			_localize = nation;
			_stringSheet.Clear();

			// The resource name is the enum's name appended to the base path, so each Language
			// value needs a matching file.
			string path = "TableDataLocalize/201_Dungeon_" + nation;
			TextAsset file = (TextAsset)ResourceLoader.LoadResource(path, typeof(TextAsset));
			string[] lines = file.text.Split('\n');

			for (int i = 1; i < lines.Length; i++)
			{
				string[] line = lines[i].Split('\r');
				string[] sheets = line[0].Split('\t');

				if (sheets.Length <= 1) continue;

				// Column 0 must parse as an int or Convert.ToInt32 throws FormatException; the
				// remaining columns are kept in order and handed to the record.
				int no = Convert.ToInt32(sheets[0]);
				List<string> strings = new List<string>();

				for (int j = 1; j < sheets.Length; j++)
					strings.Add(sheets[j]);

				_stringSheet.Add(no, strings);
				// Each translated row must match a number already in _sheet, otherwise the indexer
				// throws KeyNotFoundException partway through the load.
				_sheet[no].ChangeLocalizeData(strings);
			}
		}



        /// <summary>
        /// Returns an empty list when areaCount or the area list is zero, and also when areaCount
        /// is above 1 but the type is neither RandomArea nor InOder.
        /// </summary>
        public static List<int> ComposeRandomArea(int dungeonNo)
        {
            List<int> randomAreaNoList = new List<int>();

            List<int> areaNoList = GetAreaNoList(dungeonNo);
            int areaCount = GetAreaCount(dungeonNo);
            if (areaCount == 0 || areaNoList.Count == 0) return randomAreaNoList;

            // A single-area dungeon always uses the first entry of its area list, whatever its
            // type.
            if (areaCount == 1)
            {
                randomAreaNoList.Add(areaNoList[0]);
            }
            else if (GetType(dungeonNo) == DungeonType.RandomArea)
            {
                // Seeds come from the tick count and go up by one; a new Random is made from the
                // next seed after every draw.
                int seed = System.Environment.TickCount;
	            System.Random random = null;

	            random = new System.Random(seed++);

                // first순서~ lastStrict-1, Strict 종료전까지.
                for (int i = 0; i < areaCount - 1; i++)
                {
                    // Next(1, Count + 1) yields 1..Count, and subtracting one makes it a
                    // zero-based index; draws are independent, so the same area can be picked more
                    // than once.
                    int nonStrictOrder = random.Next(1, areaNoList.Count + 1);
                    randomAreaNoList.Add(areaNoList[nonStrictOrder - 1]);

	                random = new System.Random(seed++);
                }

                // last순서 구하기
                List<int> lastAreaNoList = GetLastAreaNoList(dungeonNo);
	            // The last slot is drawn only from the last-area list, whose count must be at
	            // least 1: with an empty list Next(1, 1) returns 1 and index 0 throws. Example:
	            // areaCount 3, areas [10, 20, 30], last [90] could yield [20, 20, 90].
	            int lastAreaOrder = random.Next(1, lastAreaNoList.Count + 1);
                randomAreaNoList.Add(lastAreaNoList[lastAreaOrder - 1]);

            }
            else if (GetType(dungeonNo) == DungeonType.InOder)
            {
                // Takes the first areaCount - 1 areas in list order, so the list needs at least
                // that many entries. Example: areaCount 3, areas [10, 20, 30], last [90, 91] gives
                // [10, 20, 90].
                for (int i = 0; i < areaCount - 1; i++)
                {
                    int nonStrictNo = GetAreaNoByOrder(dungeonNo, i);
                    randomAreaNoList.Add(nonStrictNo);
                }

                randomAreaNoList.Add(GetLastAreaNoByOrder(dungeonNo, 0));
            }

            return randomAreaNoList;
        }

    }
}
