using System.Collections.Generic;
using UnityEngine;

//202_Region
//TableRegion
namespace Creatures
{
	/// <summary>
	/// Singleton for the region table, keyed by the region number in column 0.
	/// </summary>
	internal class TableRegion : GSingleton<TableRegion>
	{
		Dictionary<int, TableRegionData> _sheet = new Dictionary<int, TableRegionData>();

		public TableRegion()
		{
			TextAsset textAsset = (TextAsset)ResourceLoader.LoadResource("TableData/202_Region", typeof(TextAsset));
			string[] lineString = textAsset.text.Split('\n');

			// Line 0 is the header.
			for(int i = 1; i < lineString.Length; ++i)
			{
				// Drops a trailing carriage return left by CRLF line endings.
				string[] splitString = lineString[i].Split('\r');

				string[] splitData = splitString[0].Split('\t');

				// Blank lines, such as the one after the final newline, are skipped.
				if(splitData.Length <= 1) continue;

				TableRegionData tableData = new TableRegionData(splitData);
				_sheet.Add(tableData.no, tableData);
			}
		}

		public static RegionType GetType(int tableNo) { return instance._sheet[tableNo].type; }
		public static int GetStartDungeonNo(int tableNo) { return instance._sheet[tableNo].startDungeonNo; }
		public static int GetDungeonCount(int tableNo) { return instance._sheet[tableNo].dungeonCount; }
	}
}
