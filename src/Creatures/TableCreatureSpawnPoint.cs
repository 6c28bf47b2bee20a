/*
 * Parses the creature spawn point table and serves its rows through static getters on a singleton.
 * Each row holds a number, a name and up to four spawn point numbers for each of two teams.
 * Columns 2–5 fill the A team list and columns 6–9 fill the B team list, with -1 marking an unused
 * slot. Positions in each list therefore shift whenever a slot is skipped.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Creatures
{
	public class TableCreatureSpawnPointData
	{
		protected int _no;
		protected string _spawnPointName;
		protected List<int> _aTeamSpawnPointList = new List<int>();
		protected List<int> _bTeamSpawnPointList = new List<int>();

		public TableCreatureSpawnPointData(string[] splitData)
		{
			// A row needs at least ten fields, otherwise this constructor throws
			// IndexOutOfRangeException; non-numeric text in a read column throws FormatException.
			_no = Convert.ToInt32(splitData[0]);
			_spawnPointName = splitData[1];
			// Only the exact text "-1" is skipped. For example, A columns 3, -1, 5, -1 give the
			// list [3, 5], so order 1 then means the value 5.
			if (splitData[2] != "-1") _aTeamSpawnPointList.Add(Convert.ToInt32(splitData[2]));
			if (splitData[3] != "-1") _aTeamSpawnPointList.Add(Convert.ToInt32(splitData[3]));
			if (splitData[4] != "-1") _aTeamSpawnPointList.Add(Convert.ToInt32(splitData[4]));
			if (splitData[5] != "-1") _aTeamSpawnPointList.Add(Convert.ToInt32(splitData[5]));
			if (splitData[6] != "-1") _bTeamSpawnPointList.Add(Convert.ToInt32(splitData[6]));
			if (splitData[7] != "-1") _bTeamSpawnPointList.Add(Convert.ToInt32(splitData[7]));
			if (splitData[8] != "-1") _bTeamSpawnPointList.Add(Convert.ToInt32(splitData[8]));
			if (splitData[9] != "-1") _bTeamSpawnPointList.Add(Convert.ToInt32(splitData[9]));
		}

		public int no { get { return _no; } }
		public string spawnPointName { get { return _spawnPointName; } }
		/// <summary>
		/// Returns the list itself, so a caller that modifies it changes the stored row.
		/// </summary>
		public List<int> aTeamSpawnPointList { get { return _aTeamSpawnPointList; } }
		public List<int> bTeamSpawnPointList { get { return _bTeamSpawnPointList; } }
	}

	class TableCreatureSpawnPoint : GSingleton<TableCreatureSpawnPoint>
	{
		private Language _localize;
		private Dictionary<int, TableCreatureSpawnPointData> _sheet = new Dictionary<int, TableCreatureSpawnPointData>() ;

		public TableCreatureSpawnPoint()
		{
			// Same parsing as the skill table: the first line is skipped, the CR is trimmed,
			// tab-less lines are ignored, and a duplicate no throws ArgumentException.
			TextAsset table = (TextAsset)ResourceLoader.LoadResource("TableData/204_CreatureSpawnPoint", typeof(TextAsset));
			string[] LineSplit = table.text.Split ('\n');
			for(int i=1; i < LineSplit.Length; i++) {
				string[] RowSplit = LineSplit[i].Split('\r');
				string[] TabSplit = RowSplit[0].Split ('\t');
				if (TabSplit.Length <= 1)
					continue;

				TableCreatureSpawnPointData row = new TableCreatureSpawnPointData(TabSplit);
				_sheet.Add( row.no, row);
			}
		}

		public Language localize { get {return _localize;}}
		static public int GetTableCount() { return GSingleton<TableCreatureSpawnPoint>.instance._sheet.Count; }
		/// <summary>
		/// Unknown numbers throw KeyNotFoundException from the indexer; GetSheet returns the live
		/// dictionary.
		/// </summary>
		static public TableCreatureSpawnPointData GetData( int tableNo ) { return GSingleton<TableCreatureSpawnPoint>.instance._sheet[tableNo]; }
		static public Dictionary<int, TableCreatureSpawnPointData> GetSheet() { return GSingleton<TableCreatureSpawnPoint>.instance._sheet; }
		static public int GetNo(int tableNo) { if(!GSingleton<TableCreatureSpawnPoint>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSpawnPoint>.instance._sheet[tableNo].no ); }
		static public string GetSpawnPointName(int tableNo) { if(!GSingleton<TableCreatureSpawnPoint>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSpawnPoint>.instance._sheet[tableNo].spawnPointName ); }
		static public List<int> GetATeamSpawnPointList(int tableNo) { if(!GSingleton<TableCreatureSpawnPoint>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSpawnPoint>.instance._sheet[tableNo].aTeamSpawnPointList ); }
		/// <summary>
		/// order indexes the compacted list, so it must be below that list's count, which can be
		/// fewer than four; otherwise List throws ArgumentOutOfRangeException.
		/// </summary>
		static public int GetATeamSpawnPointByOrder(int tableNo, int order) { if(!GSingleton<TableCreatureSpawnPoint>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSpawnPoint>.instance._sheet[tableNo].aTeamSpawnPointList[order] ); }
		static public List<int> GetBTeamSpawnPointList(int tableNo) { if(!GSingleton<TableCreatureSpawnPoint>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSpawnPoint>.instance._sheet[tableNo].bTeamSpawnPointList ); }
		static public int GetBTeamSpawnPointByOrder(int tableNo, int order) { if(!GSingleton<TableCreatureSpawnPoint>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSpawnPoint>.instance._sheet[tableNo].bTeamSpawnPointList[order] ); }
	}
}
