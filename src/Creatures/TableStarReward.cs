/*
 * Reads the star reward table, a tab-separated text resource, in the constructor and keeps each
 * row as a TableStarRewardData in a dictionary keyed by its no. The static getters then fetch a
 * whole row or one of its columns by that key.
 */
using System.Collections.Generic;
using UnityEngine;

//509_StarReward
//TableStarReward
namespace Creatures
{
	internal class TableStarReward : GSingleton<TableStarReward>
	{
		/// <summary>
		/// Nothing in this class assigns _localize, so localize reports None here.
		/// </summary>
		Language _localize = Language.None;
		Dictionary<int, TableStarRewardData> _sheet = new Dictionary<int, TableStarRewardData>();

		public TableStarReward()
		{
			TextAsset textAsset = (TextAsset)ResourceLoader.LoadResource("TableData/509_StarReward", typeof(TextAsset));
			string[] lineString = textAsset.text.Split('\n');
			
			//	Starting point depends on table data Excel.
			for(int i = 1; i < lineString.Length; ++i)
			{
				// Taking the first piece of a split on '\r' drops the carriage return left by
				// Windows line endings. The loop starts at 1 to skip the header line.
				string[] splitString = lineString[i].Split('\r');
				
				string[] splitData = splitString[0].Split('\t');
				
				//  The length of valid data is at least two.
				if(splitData.Length <= 1) continue;
				
				TableStarRewardData tableData = new TableStarRewardData(splitData);
				// Add throws on a repeated no, so the no column must be unique.
				_sheet.Add(tableData.no, tableData);
			}
		}
		
		public Language localize { get { return _localize; } }
		
		public static int GetTableCount() { return instance._sheet.Count; }
		/// <summary>
		/// An unknown tableNo throws KeyNotFoundException here and in every getter below. GetSheet
		/// returns the live dictionary, which allows ContainsKey checks first.
		/// </summary>
		public static TableStarRewardData GetData( int tableNo ) { return instance._sheet[tableNo]; }
		public static Dictionary<int, TableStarRewardData> GetSheet() { return instance._sheet; }
		
		public static int GetNo(int tableNo) { return instance._sheet[tableNo].no; }
		public static int GetTier(int tableNo) { return instance._sheet[tableNo].tier; }
		public static StarRewardFunction GetQuestFunction(int tableNo) { return instance._sheet[tableNo].questFunction; }
		public static int GetFunctionValue(int tableNo) { return instance._sheet[tableNo].functionValue; }
		public static ItemType GetRewardType(int tableNo) { return instance._sheet[tableNo].rewardType; }
		public static int GetRewardNo(int tableNo) { return instance._sheet[tableNo].rewardNo; }
		public static int GetRewardAmount(int tableNo) { return instance._sheet[tableNo].rewardAmount; }
		public static int GetLinkedRewardNo(int tableNo) { return instance._sheet[tableNo].linkedRewardNo; }
	}
}
