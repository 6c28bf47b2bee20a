using System.Collections.Generic;
using UnityEngine;

//121_Range
//TableRange
namespace Creatures
{
	/// <summary>
	/// Singleton for the skill range table, keyed by the range number in column 0.
	/// An unknown range number throws KeyNotFoundException.
	/// </summary>
	internal class TableRange : GSingleton<TableRange>
	{
		Dictionary<int, TableRangeData> _sheet = new Dictionary<int, TableRangeData>();

		public TableRange()
		{
			TextAsset textAsset = (TextAsset)ResourceLoader.LoadResource("TableData/121_Range", typeof(TextAsset));
			string[] lineString = textAsset.text.Split('\n');

			// Line 0 is the header.
			for(int i = 1; i < lineString.Length; ++i)
			{
				// Drops a trailing carriage return left by CRLF line endings.
				string[] splitString = lineString[i].Split('\r');

				string[] splitData = splitString[0].Split('\t');

				// Blank lines, such as the one after the final newline, are skipped.
				if(splitData.Length <= 1) continue;

				TableRangeData tableData = new TableRangeData(splitData);
				_sheet.Add(tableData.no, tableData);
			}
		}

		public static int GetWhole(int tableNo) { return instance._sheet[tableNo].whole; }
		public static int GetTileLT(int tableNo) { return instance._sheet[tableNo].tileLT; }
		public static int GetTileT(int tableNo) { return instance._sheet[tableNo].tileT; }
		public static int GetTileRT(int tableNo) { return instance._sheet[tableNo].tileRT; }
		public static int GetTileL(int tableNo) { return instance._sheet[tableNo].tileL; }
		public static int GetTileR(int tableNo) { return instance._sheet[tableNo].tileR; }
		public static int GetTileLB(int tableNo) { return instance._sheet[tableNo].tileLB; }
		public static int GetTileB(int tableNo) { return instance._sheet[tableNo].tileB; }
		public static int GetTileRB(int tableNo) { return instance._sheet[tableNo].tileRB; }
	}
}
