using System;
using System.Collections.Generic;

//140_CreatureItem
namespace Creatures
{
	/// <summary>
	/// One creature item row: kind, grade, class restriction, level cap, basic stat growth and the
	/// exp needed for each level up. The row needs at least 19 columns.
	/// </summary>
	public class TableCreatureItemData
	{
		protected int _no;
		protected string _name;
		protected CreatureItemType _itemType;
		protected CreatureItemGrade _gradeType;
		protected int _rarity;
		protected CreatureStatType _restrictType;
		protected int _maxLevel;
		protected int _baseValue;
		protected int _levelIncrease;
		protected int _plusIncrease;
		protected List<int> _expList = new List<int>();

		public TableCreatureItemData(string[] splitData)
		{
			_no = Convert.ToInt32(splitData[0]);
			_name = splitData[1];
			_itemType = (CreatureItemType)Convert.ToInt32(splitData[2]);
			_gradeType = (CreatureItemGrade)Convert.ToInt32(splitData[3]);
			_rarity = Convert.ToInt32(splitData[4]);
			_restrictType = (CreatureStatType)Convert.ToInt32(splitData[5]);
			_maxLevel = Convert.ToInt32(splitData[6]);
			_baseValue = Convert.ToInt32(splitData[7]);
			_levelIncrease = Convert.ToInt32(splitData[8]);
			_plusIncrease = Convert.ToInt32(splitData[9]);
			// Columns 10 to 18 hold the exp from level 1 to 2, 2 to 3 and so on. A "-1" cell is left
			// out, so the list holds the filled columns in order.
			if (splitData[10] != "-1") _expList.Add(Convert.ToInt32(splitData[10]));
			if (splitData[11] != "-1") _expList.Add(Convert.ToInt32(splitData[11]));
			if (splitData[12] != "-1") _expList.Add(Convert.ToInt32(splitData[12]));
			if (splitData[13] != "-1") _expList.Add(Convert.ToInt32(splitData[13]));
			if (splitData[14] != "-1") _expList.Add(Convert.ToInt32(splitData[14]));
			if (splitData[15] != "-1") _expList.Add(Convert.ToInt32(splitData[15]));
			if (splitData[16] != "-1") _expList.Add(Convert.ToInt32(splitData[16]));
			if (splitData[17] != "-1") _expList.Add(Convert.ToInt32(splitData[17]));
			if (splitData[18] != "-1") _expList.Add(Convert.ToInt32(splitData[18]));
		}

		public int no { get { return _no; } }
		public string name { get { return _name; } }
		public CreatureItemType itemType { get { return _itemType; } }
		public CreatureItemGrade gradeType { get { return _gradeType; } }
		public int rarity { get { return _rarity; } }
		public CreatureStatType restrictType { get { return _restrictType; } }
		public int maxLevel { get { return _maxLevel; } }
		public int baseValue { get { return _baseValue; } }
		public int levelIncrease { get { return _levelIncrease; } }
		public int plusIncrease { get { return _plusIncrease; } }
		public List<int> expList { get { return _expList; } }
	}
}
