using System.Collections.Generic;
using UnityEngine;

//110_Creature
//TableCreature
namespace Creatures
{
	/// <summary>
	/// Singleton for the creature table, keyed by the creature number in column 0.
	/// </summary>
	internal class TableCreature : GSingleton<TableCreature>
	{
		Dictionary<int, TableCreatureData> _sheet = new Dictionary<int, TableCreatureData>();

		public TableCreature()
		{
			TextAsset textAsset = (TextAsset)ResourceLoader.LoadResource("TableData/110_Creature", typeof(TextAsset));
			string[] lineString = textAsset.text.Split('\n');

			// Line 0 is the header.
			for(int i = 1; i < lineString.Length; ++i)
			{
				// Drops a trailing carriage return left by CRLF line endings.
				string[] splitString = lineString[i].Split('\r');

				string[] splitData = splitString[0].Split('\t');

				// Blank lines, such as the one after the final newline, are skipped.
				if(splitData.Length <= 1) continue;

				TableCreatureData tableData = new TableCreatureData(splitData);
				_sheet.Add(tableData.no, tableData);
			}
		}

		public static TableCreatureData GetData(int tableNo) { return instance._sheet[tableNo]; }
		public static int GetCost(int tableNo) { return instance._sheet[tableNo].cost; }
		public static ElementalType GetElemental(int tableNo) { return instance._sheet[tableNo].elemental; }
		public static int GetRarity(int tableNo) { return instance._sheet[tableNo].rarity; }
		public static RaceType GetRace(int tableNo) { return instance._sheet[tableNo].race; }
		public static string GetAppearImgName(int tableNo) { return instance._sheet[tableNo].appearImgName; }
		public static string GetIllustAtlasName(int tableNo) { return instance._sheet[tableNo].illustAtlasName; }
		public static string GetIllustName(int tableNo) { return "ui_illust_" + instance._sheet[tableNo].creatureResourceNo; }
		public static string GetDialogIllustAtlasName(int tableNo) { return instance._sheet[tableNo].dialogIllustAtlasName; }
		public static string GetDialogIllustName(int tableNo) { return instance._sheet[tableNo].dialogIllustName; }
		public static string GetIngamePotraitAtlasName(int tableNo) { return instance._sheet[tableNo].ingamePortraitAtlasName; }
		public static string GetInGamePortraitName(int tableNo) { return instance._sheet[tableNo].ingamePortraitName; }
	}
}
