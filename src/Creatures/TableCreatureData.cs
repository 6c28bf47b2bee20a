/*
 * Holds one parsed row of the creature table: the constructor reads the tab-split cells by fixed
 * position into fields, and read-only getters expose them, with no public way to change them
 * afterwards. Number and enum cells go through Convert.ToInt32, so an empty or non-numeric cell
 * throws FormatException, while text cells are stored unchanged.
 */
using System;

//110_Creature
namespace Creatures
{
	/// <summary>
	/// One creature row: rarity, element, race, class, base stats, deck cost, skill and ability numbers
	/// (abilityNo -1 for none) and art names (dialogIllustAtlasName "None" for no dialogue art). The row
	/// needs at least 19 columns.
	/// </summary>
	public class TableCreatureData
	{
		protected int _no;
		protected string _name;
		protected int _rarity;
		protected ElementalType _elemental;
		protected RaceType _race;
		protected CreatureStatType _classType;
		protected int _hp;
		protected int _attack;
		protected int _defense;
		protected int _cost;
		protected int _skillNo;
		protected int _abilityNo;
		protected string _illustAtlasName;
		protected string _creatureResourceNo;
		protected string _appearImgName;
		protected string _dialogIllustAtlasName;
		protected string _dialogIllustName;
		protected string _ingamePortraitAtlasName;
		protected string _ingamePortraitName;

		public TableCreatureData(string[] splitData)
		{
			// Column 0 is the number TableCreature keys its sheet by, so two rows with the same
			// number make its Add throw.
			_no = Convert.ToInt32(splitData[0]);
			_name = splitData[1];
			_rarity = Convert.ToInt32(splitData[2]);
			// The casts into ElementalType, RaceType and CreatureStatType don't check the value,
			// so a number those enums don't define is stored as it is.
			_elemental = (ElementalType)Convert.ToInt32(splitData[3]);
			_race = (RaceType)Convert.ToInt32(splitData[4]);
			_classType = (CreatureStatType)Convert.ToInt32(splitData[5]);
			_hp = Convert.ToInt32(splitData[6]);
			_attack = Convert.ToInt32(splitData[7]);
			_defense = Convert.ToInt32(splitData[8]);
			_cost = Convert.ToInt32(splitData[9]);
			_skillNo = Convert.ToInt32(splitData[10]);
			_abilityNo = Convert.ToInt32(splitData[11]);
			_illustAtlasName = splitData[12];
			// Kept as text: TableCreature.GetIllustName prefixes it with "ui_illust_", so a cell
			// of "7" gives the name "ui_illust_7".
			_creatureResourceNo = splitData[13];
			_appearImgName = splitData[14];
			_dialogIllustAtlasName = splitData[15];
			_dialogIllustName = splitData[16];
			_ingamePortraitAtlasName = splitData[17];
			// Column 18 is the last read; later cells are ignored, and a row with fewer than 19
			// cells throws IndexOutOfRangeException.
			_ingamePortraitName = splitData[18];
		}

		public int no { get { return _no; } }
		public string name { get { return _name; } }
		public int rarity { get { return _rarity; } }
		public ElementalType elemental { get { return _elemental; } }
		public RaceType race { get { return _race; } }
		public CreatureStatType classType { get { return _classType; } }
		public int hp { get { return _hp; } }
		public int attack { get { return _attack; } }
		public int defense { get { return _defense; } }
		public int cost { get { return _cost; } }
		public int skillNo { get { return _skillNo; } }
		public int abilityNo { get { return _abilityNo; } }
		public string illustAtlasName { get { return _illustAtlasName; } }
		public string creatureResourceNo { get { return _creatureResourceNo; } }
		public string appearImgName { get { return _appearImgName; } }
		public string dialogIllustAtlasName { get { return _dialogIllustAtlasName; } }
		public string dialogIllustName { get { return _dialogIllustName; } }
		public string ingamePortraitAtlasName { get { return _ingamePortraitAtlasName; } }
		public string ingamePortraitName { get { return _ingamePortraitName; } }
	}
}
