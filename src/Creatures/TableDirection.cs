using System.Collections.Generic;
using UnityEngine;

//122_Direction
//TableDirection
namespace Creatures
{
	/// <summary>
	/// Singleton for the direction table, keyed by the AttackDir value in column 0.
	/// The red team's skill ranges are mirrored through it.
	/// </summary>
	internal class TableDirection : GSingleton<TableDirection>
	{
		Dictionary<int, TableDirectionData> _sheet = new Dictionary<int, TableDirectionData>();

		public TableDirection()
		{
			TextAsset textAsset = (TextAsset)ResourceLoader.LoadResource("TableData/122_Direction", typeof(TextAsset));
			string[] lineString = textAsset.text.Split('\n');

			// Line 0 is the header.
			for(int i = 1; i < lineString.Length; ++i)
			{
				// Drops a trailing carriage return left by CRLF line endings.
				string[] splitString = lineString[i].Split('\r');

				string[] splitData = splitString[0].Split('\t');

				// Blank lines, such as the one after the final newline, are skipped.
				if(splitData.Length <= 1) continue;

				TableDirectionData tableData = new TableDirectionData(splitData);
				_sheet.Add(tableData.no, tableData);
			}
		}

		/// <summary>
		/// The horizontal mirror of dir: TopLeft and TopRight, Left and Right, BottomLeft and
		/// BottomRight swap; Top, Bottom and Start stay.
		/// </summary>
		public static AttackDir GetFlipDirection(AttackDir dir) { return instance._sheet[(int)dir].flipDirection; }
	}
}
