using System.Collections.Generic;
using UnityEngine;

//530_VipBenefit
//TableVipBenefit
namespace Creatures
{
	/// <summary>
	/// Singleton for the VIP benefit table, keyed by the VIP level in column 0.
	/// </summary>
	internal class TableVipBenefit : GSingleton<TableVipBenefit>
	{
		Dictionary<int, TableVipBenefitData> _sheet = new Dictionary<int, TableVipBenefitData>();

		public TableVipBenefit()
		{
			TextAsset textAsset = (TextAsset)ResourceLoader.LoadResource("TableData/530_VipBenefit", typeof(TextAsset));
			string[] lineString = textAsset.text.Split('\n');

			// Line 0 is the header.
			for(int i = 1; i < lineString.Length; ++i)
			{
				// Drops a trailing carriage return left by CRLF line endings.
				string[] splitString = lineString[i].Split('\r');

				string[] splitData = splitString[0].Split('\t');

				// Blank lines, such as the one after the final newline, are skipped.
				if(splitData.Length <= 1) continue;

				TableVipBenefitData tableData = new TableVipBenefitData(splitData);
				_sheet.Add(tableData.no, tableData);
			}
		}

		public static float GetVipAutoSpeedRate(int tableNo) { return instance._sheet[tableNo].vipAutoSpeedRate; }
		public static int GetVipContinueCount(int tableNo) { return instance._sheet[tableNo].vipContinueCount; }
	}
}
