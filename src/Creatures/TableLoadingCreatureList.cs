using System.Collections.Generic;
using UnityEngine;

//191_LoadingCreatureList
//TableLoadingCreatureList
namespace Creatures
{
	/// <summary>
	/// One row of the creatures the loading screen may show.
	/// </summary>
	public class TableLoadingCreatureListData
	{
		protected int _no;
		protected int _loadingCreatureNo;

		public TableLoadingCreatureListData(string[] splitData)
		{
			_no = System.Convert.ToInt32(splitData[0]);
			_loadingCreatureNo = System.Convert.ToInt32(splitData[1]);
		}

		public int no { get { return _no; } }
		public int loadingCreatureNo { get { return _loadingCreatureNo; } }
	}

	/// <summary>
	/// Singleton for the loading creature list, keyed by the number in column 0 of each row.
	/// </summary>
	internal class TableLoadingCreatureList : GSingleton<TableLoadingCreatureList>
	{
		Dictionary<int, TableLoadingCreatureListData> _sheet = new Dictionary<int, TableLoadingCreatureListData>();

		public TableLoadingCreatureList()
		{
			TextAsset textAsset = (TextAsset)ResourceLoader.LoadResource("TableData/191_LoadingCreatureList", typeof(TextAsset));
			string[] lineString = textAsset.text.Split('\n');

			// Line 0 is the header.
			for(int i = 1; i < lineString.Length; ++i)
			{
				string[] splitString = lineString[i].Split('\r');
				string[] splitData = splitString[0].Split('\t');
				if(splitData.Length <= 1) continue;

				TableLoadingCreatureListData tableData = new TableLoadingCreatureListData(splitData);
				_sheet.Add(tableData.no, tableData);
			}
		}

		public static int GetTableCount() { return instance._sheet.Count; }
		public static int GetLoadingCreatureNo(int tableNo) { return instance._sheet[tableNo].loadingCreatureNo; }
	}
}
