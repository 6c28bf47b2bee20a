using System.Collections.Generic;
using UnityEngine;

//140_CreatureItem
//TableCreatureItem
namespace Creatures
{
	/// <summary>
	/// Singleton for the creature item table, keyed by the item number in column 0.
	/// </summary>
	internal class TableCreatureItem : GSingleton<TableCreatureItem>
	{
		Dictionary<int, TableCreatureItemData> _sheet = new Dictionary<int, TableCreatureItemData>();

		public TableCreatureItem()
		{
			TextAsset textAsset = (TextAsset)ResourceLoader.LoadResource("TableData/140_CreatureItem", typeof(TextAsset));
			string[] lineString = textAsset.text.Split('\n');

			// Line 0 is the header.
			for(int i = 1; i < lineString.Length; ++i)
			{
				// Drops a trailing carriage return left by CRLF line endings.
				string[] splitString = lineString[i].Split('\r');

				string[] splitData = splitString[0].Split('\t');

				// Blank lines, such as the one after the final newline, are skipped.
				if(splitData.Length <= 1) continue;

				TableCreatureItemData tableData = new TableCreatureItemData(splitData);
				_sheet.Add(tableData.no, tableData);
			}
		}

		public static string GetName(int tableNo) { return instance._sheet[tableNo].name; }
		public static CreatureItemType GetItemType(int tableNo) { return instance._sheet[tableNo].itemType; }
		public static CreatureItemGrade GetItemGradeType(int tableNo) { return instance._sheet[tableNo].gradeType; }
		public static int GetItemRarity(int tableNo) { return instance._sheet[tableNo].rarity; }
		public static CreatureStatType GetItemRestrictType(int tableNo) { return instance._sheet[tableNo].restrictType; }
		public static int GetItemMaxLevel(int tableNo) { return instance._sheet[tableNo].maxLevel; }
		/// <summary>
		/// The exp to go from level to level + 1, the (level - 1)th entry of the exp list. A level
		/// past the filled exp columns throws ArgumentOutOfRangeException.
		/// </summary>
		public static int GetExpFromExpTable(int tableNo, int level) { return instance._sheet[tableNo].expList[level - 1]; }
		public static int GetBaseValue(int tableNo) { return instance._sheet[tableNo].baseValue; }
		public static int GetLevelIncrease(int tableNo) { return instance._sheet[tableNo].levelIncrease; }
		public static int GetPlusIncrease(int tableNo) { return instance._sheet[tableNo].plusIncrease; }
	}
}
