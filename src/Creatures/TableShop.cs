using System.Collections.Generic;
using UnityEngine;

//520_Shop
//TableShop
namespace Creatures
{
	/// <summary>
	/// Singleton for the shop table, keyed by the shop item number in column 0.
	/// </summary>
	internal class TableShop : GSingleton<TableShop>
	{
		Dictionary<int, TableShopData> _sheet = new Dictionary<int, TableShopData>();

		public TableShop()
		{
			TextAsset textAsset = (TextAsset)ResourceLoader.LoadResource("TableData/520_Shop", typeof(TextAsset));
			string[] lineString = textAsset.text.Split('\n');

			// Line 0 is the header.
			for(int i = 1; i < lineString.Length; ++i)
			{
				// Drops a trailing carriage return left by CRLF line endings.
				string[] splitString = lineString[i].Split('\r');

				string[] splitData = splitString[0].Split('\t');

				// Blank lines, such as the one after the final newline, are skipped.
				if(splitData.Length <= 1) continue;

				TableShopData tableData = new TableShopData(splitData);
				_sheet.Add(tableData.no, tableData);
			}
		}

		public static int GetItemIndex(int tableNo) { return instance._sheet[tableNo].itemIndex; }
		public static int GetBuyCostAmount(int tableNo) { return instance._sheet[tableNo].buyCostAmount; }
		public static ItemType GetItem(int tableNo) { return instance._sheet[tableNo].itemType; }
		public static int GetStoreTableId(int tableNo) { return instance._sheet[tableNo].storeTableId; }
		public static string GetProductName(int tableNo) { return TableStoreInfo.GetName(GetStoreTableId(tableNo)); }

		/// <summary>
		/// The shop item that sells the store item, 0 when none does.
		/// </summary>
		public static int GetShopTableId(int storeTableId)
		{
			foreach(TableShopData data in instance._sheet.Values)
			{
				if(data.storeTableId == storeTableId) return data.no;
			}
			return 0;
		}
	}
}
