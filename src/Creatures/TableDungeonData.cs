/*
 * Turns one tab-split row of the dungeon sheet into a record whose fields are fixed after
 * construction. The constructor reads cells 0 to 48 by position. It converts number cells with
 * Convert.ToInt32, casts some of them to enums, and gathers three runs of optional cells into
 * lists. The getters return the stored values. ChangeLocalizeData is the only method that
 * reassigns fields later: it overwrites the name, difficulty and description with localized text.
 * Columns are matched by position alone, so inserting a column in the sheet means shifting every
 * later index in the constructor.
 */
using System;
using System.Collections.Generic;

//201_Dungeon
namespace Creatures
{
	/// <summary>
	/// One dungeon row; name, difficulty and description are replaced by the current language's text.
	/// The row needs at least 49 columns, in the order of the fields below.
	/// </summary>
	public class TableDungeonData
	{
		/// <summary>
		/// Column 0, parsed like any other int. Nothing in this class checks it against other rows.
		/// </summary>
		protected int _no;
		protected string _dungeonName;
		protected string _dungeonDifficulty;
		protected DungeonType _type;
		protected int _dungeonOpenRank;
		protected int _requireVipGrade;
		protected ElementalType _elemental;
		protected int _dungeonLevel;
		protected int _reqAp;
		protected int _regionNo;
		protected int _areaCount;
		protected int _linkedDungeonNo;
		/// <summary>
		/// The field initializer creates this list before the constructor body runs, so it is an
		/// empty list, not null, when every one of columns 12 to 16 is "-1". It holds zero to five
		/// entries, and its length is not tied to areaCount, which comes separately from column 10.
		/// </summary>
		protected List<int> _areaNoList = new List<int>();
		protected List<int> _lastAreaNoList = new List<int>();
		protected string _dungeonFolder;
		protected string _dungeonBg;
		protected string _dungeonTileName;
		protected string _fieldIllustImg;
		protected string _preDungeonDialogue;
		protected string _preBossDialogue;
		protected string _postBossDialogue;
		protected string _postDungeonDialogue;
		protected string _dungeonBgmName;
		protected int _creatureExp;
		protected TutorialNo _gameTutorialNo;
		protected string _gameTutorialFile;
		protected string _dungeonBannerBoardName;
		protected string _dungeonBossPotraitBoardName;
		protected int _dungeonSkillForMove;
		protected List<int> _dungeonBuffList = new List<int>();
		protected string _dungeonDescription;
		protected int _enterCount;
		protected ItemType _dungeonClearRewardType;
		protected int _dungeonClearRewardNo;
		protected int _dungeonClearRewardAmount;
		protected string _dungeonBannerAddName;
		protected int _dungeonCreatureReinforce;
		protected int _dungeonCreatureSkillLv;
		protected int _goldGradeGold;
		protected int _silverGradeGold;
		protected int _bronzeGradeGold;

		/// <summary>
		/// Convert.ToInt32 throws FormatException on an empty cell or on text such as "1.5", and
		/// OverflowException past the int range. A row shorter than 49 cells throws
		/// IndexOutOfRangeException. Any of these ends construction, so no partly filled row
		/// reaches the caller. Cells past index 48 are ignored.
		/// </summary>
		public TableDungeonData(string[] splitData)
		{
			_no = Convert.ToInt32(splitData[0]);
			_dungeonName = splitData[1];
			_dungeonDifficulty = splitData[2];
			// The enum fields are filled by a plain cast of the parsed int, so a number that names
			// no DungeonType member is still stored without error.
			_type = (DungeonType)Convert.ToInt32(splitData[3]);
			_dungeonOpenRank = Convert.ToInt32(splitData[4]);
			_requireVipGrade = Convert.ToInt32(splitData[5]);
			_elemental = (ElementalType)Convert.ToInt32(splitData[6]);
			_dungeonLevel = Convert.ToInt32(splitData[7]);
			_reqAp = Convert.ToInt32(splitData[8]);
			_regionNo = Convert.ToInt32(splitData[9]);
			_areaCount = Convert.ToInt32(splitData[10]);
			_linkedDungeonNo = Convert.ToInt32(splitData[11]);
			// Columns 12 to 16; a "-1" cell is an empty slot and is left out.
			if (splitData[12] != "-1") _areaNoList.Add(Convert.ToInt32(splitData[12]));
			// Example: cells 12 to 16 of "3", "-1", "5", "-1", "-1" give the list [3, 5]. Skipped
			// slots close up, so list index 1 holds column 14 and list positions do not map back
			// to columns. Only the exact text "-1" is skipped; " -1" is parsed and stored as -1.
			if (splitData[13] != "-1") _areaNoList.Add(Convert.ToInt32(splitData[13]));
			if (splitData[14] != "-1") _areaNoList.Add(Convert.ToInt32(splitData[14]));
			if (splitData[15] != "-1") _areaNoList.Add(Convert.ToInt32(splitData[15]));
			if (splitData[16] != "-1") _areaNoList.Add(Convert.ToInt32(splitData[16]));
			// Columns 17 to 19; a "-1" cell is an empty slot and is left out.
			if (splitData[17] != "-1") _lastAreaNoList.Add(Convert.ToInt32(splitData[17]));
			if (splitData[18] != "-1") _lastAreaNoList.Add(Convert.ToInt32(splitData[18]));
			if (splitData[19] != "-1") _lastAreaNoList.Add(Convert.ToInt32(splitData[19]));
			// Columns 20 to 28 are kept as text exactly as split, with no trimming and no "-1"
			// skip.
			_dungeonFolder = splitData[20];
			_dungeonBg = splitData[21];
			_dungeonTileName = splitData[22];
			_fieldIllustImg = splitData[23];
			_preDungeonDialogue = splitData[24];
			_preBossDialogue = splitData[25];
			_postBossDialogue = splitData[26];
			_postDungeonDialogue = splitData[27];
			_dungeonBgmName = splitData[28];
			_creatureExp = Convert.ToInt32(splitData[29]);
			_gameTutorialNo = (TutorialNo)Convert.ToInt32(splitData[30]);
			_gameTutorialFile = splitData[31];
			_dungeonBannerBoardName = splitData[32];
			_dungeonBossPotraitBoardName = splitData[33];
			_dungeonSkillForMove = Convert.ToInt32(splitData[34]);
			// Columns 35 to 37; a "-1" cell is an empty slot and is left out.
			if (splitData[35] != "-1") _dungeonBuffList.Add(Convert.ToInt32(splitData[35]));
			if (splitData[36] != "-1") _dungeonBuffList.Add(Convert.ToInt32(splitData[36]));
			if (splitData[37] != "-1") _dungeonBuffList.Add(Convert.ToInt32(splitData[37]));
			// Column 38, like columns 1 and 2, is later overwritten by ChangeLocalizeData, here
			// with its third entry.
			_dungeonDescription = splitData[38];
			_enterCount = Convert.ToInt32(splitData[39]);
			_dungeonClearRewardType = (ItemType)Convert.ToInt32(splitData[40]);
			_dungeonClearRewardNo = Convert.ToInt32(splitData[41]);
			_dungeonClearRewardAmount = Convert.ToInt32(splitData[42]);
			_dungeonBannerAddName = splitData[43];
			_dungeonCreatureReinforce = Convert.ToInt32(splitData[44]);
			_dungeonCreatureSkillLv = Convert.ToInt32(splitData[45]);
			_goldGradeGold = Convert.ToInt32(splitData[46]);
			_silverGradeGold = Convert.ToInt32(splitData[47]);
			_bronzeGradeGold = Convert.ToInt32(splitData[48]);
		}

		public int no { get { return _no; } }
		public string dungeonName { get { return _dungeonName; } }
		public string dungeonDifficulty { get { return _dungeonDifficulty; } }
		public DungeonType type { get { return _type; } }
		public int dungeonOpenRank { get { return _dungeonOpenRank; } }
		public int requireVipGrade { get { return _requireVipGrade; } }
		public ElementalType elemental { get { return _elemental; } }
		public int dungeonLevel { get { return _dungeonLevel; } }
		public int reqAp { get { return _reqAp; } }
		public int regionNo { get { return _regionNo; } }
		public int areaCount { get { return _areaCount; } }
		public int linkedDungeonNo { get { return _linkedDungeonNo; } }
		/// <summary>
		/// The list getters return the field itself, not a copy, so a caller that adds or removes
		/// entries changes this row for every later reader.
		/// </summary>
		public List<int> areaNoList { get { return _areaNoList; } }
		public List<int> lastAreaNoList { get { return _lastAreaNoList; } }
		public string dungeonFolder { get { return _dungeonFolder; } }
		public string dungeonBg { get { return _dungeonBg; } }
		public string dungeonTileName { get { return _dungeonTileName; } }
		public string fieldIllustImg { get { return _fieldIllustImg; } }
		public string preDungeonDialogue { get { return _preDungeonDialogue; } }
		public string preBossDialogue { get { return _preBossDialogue; } }
		public string postBossDialogue { get { return _postBossDialogue; } }
		public string postDungeonDialogue { get { return _postDungeonDialogue; } }
		public string dungeonBgmName { get { return _dungeonBgmName; } }
		public int creatureExp { get { return _creatureExp; } }
		public TutorialNo gameTutorialNo { get { return _gameTutorialNo; } }
		public string gameTutorialFile { get { return _gameTutorialFile; } }
		public string dungeonBannerBoardName { get { return _dungeonBannerBoardName; } }
		public string dungeonBossPotraitBoardName { get { return _dungeonBossPotraitBoardName; } }
		public int dungeonSkillForMove { get { return _dungeonSkillForMove; } }
		public List<int> dungeonBuffList { get { return _dungeonBuffList; } }
		public string dungeonDescription { get { return _dungeonDescription; } }
		public int enterCount { get { return _enterCount; } }
		public ItemType dungeonClearRewardType { get { return _dungeonClearRewardType; } }
		public int dungeonClearRewardNo { get { return _dungeonClearRewardNo; } }
		public int dungeonClearRewardAmount { get { return _dungeonClearRewardAmount; } }
		public string dungeonBannerAddName { get { return _dungeonBannerAddName; } }
		public int dungeonCreatureReinforce { get { return _dungeonCreatureReinforce; } }
		public int dungeonCreatureSkillLv { get { return _dungeonCreatureSkillLv; } }
		public int goldGradeGold { get { return _goldGradeGold; } }
		public int silverGradeGold { get { return _silverGradeGold; } }
		public int bronzeGradeGold { get { return _bronzeGradeGold; } }

		/// <summary>
		/// Takes the localized columns in order: dungeonName, dungeonDifficulty, dungeonDescription.
		/// </summary>
		public void ChangeLocalizeData(List<string> localizeString)
		{
			// A list with fewer than three entries throws ArgumentOutOfRangeException. With one or
			// two entries, the fields before the failing index are already overwritten when it
			// throws. Entries past index 2 are ignored, and a second call simply replaces the
			// earlier text.
			_dungeonName = localizeString[0];
			_dungeonDifficulty = localizeString[1];
			_dungeonDescription = localizeString[2];
		}
	}
}
