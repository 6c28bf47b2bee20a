using System.Collections.Generic;
using UnityEngine;

//203_Area
//TableArea
namespace Creatures
{
	/// <summary>
	/// Singleton for the area table, keyed by the area number in column 0.
	/// </summary>
	internal class TableArea : GSingleton<TableArea>
	{
		Dictionary<int, TableAreaData> _sheet = new Dictionary<int, TableAreaData>();

		public TableArea()
		{
			TextAsset textAsset = (TextAsset)ResourceLoader.LoadResource("TableData/203_Area", typeof(TextAsset));
			string[] lineString = textAsset.text.Split('\n');

			// Line 0 is the header.
			for(int i = 1; i < lineString.Length; ++i)
			{
				// Drops a trailing carriage return left by CRLF line endings.
				string[] splitString = lineString[i].Split('\r');

				string[] splitData = splitString[0].Split('\t');

				// Blank lines, such as the one after the final newline, are skipped.
				if(splitData.Length <= 1) continue;

				TableAreaData tableData = new TableAreaData(splitData);
				_sheet.Add(tableData.no, tableData);
			}
		}

		public static AreaType GetType(int tableNo) { return instance._sheet[tableNo].type; }
	}
}
