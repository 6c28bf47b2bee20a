/*
 * Parses the start setting table into rows of three creature number lists and keeps them in a
 * singleton dictionary keyed by each row's no. The constructor reads the text resource line by
 * line, hands each row's fields to TableStartSettingData and stores the result. The static getters
 * then look rows up by tableNo, and the ByOrder variants index into one of the lists.
 */
using System.Collections.Generic;
using UnityEngine;

//190_StartSetting
//TableStartSetting
namespace Creatures
{
	public class TableStartSettingData
	{
		protected int       _no = 0;
		/// <summary>
		/// Holds at most four entries, from columns 1 to 4. The select and enforce lists below take
		/// at most five each, from columns 5 to 9 and 10 to 14.
		/// </summary>
		protected List< int >    _creatureList = new List<int>();
		protected List< int >    _selectCreatureNoList = new List<int>();
		protected List< int >    _enforceCreatureNoList = new List<int>();
		
		/// <summary>
		/// A cell that is exactly "-1" is left out rather than stored, so later values move up:
		/// cells "7", "-1", "9", "-1" in columns 1 to 4 give creatureList [7, 9]. A row needs at
		/// least fifteen fields or indexing throws IndexOutOfRangeException, and a cell that is not
		/// a whole number throws FormatException.
		/// </summary>
		public TableStartSettingData( string[] splitData )
		{
			_no = System.Convert.ToInt32( splitData[0] );
			if( splitData[1] != "-1" ) _creatureList.Add( System.Convert.ToInt32( splitData[1] ) );
			if( splitData[2] != "-1" ) _creatureList.Add( System.Convert.ToInt32( splitData[2] ) );
			if( splitData[3] != "-1" ) _creatureList.Add( System.Convert.ToInt32( splitData[3] ) );
			if( splitData[4] != "-1" ) _creatureList.Add( System.Convert.ToInt32( splitData[4] ) );
			if( splitData[5] != "-1" ) _selectCreatureNoList.Add( System.Convert.ToInt32( splitData[5] ) );
			if( splitData[6] != "-1" ) _selectCreatureNoList.Add( System.Convert.ToInt32( splitData[6] ) );
			if( splitData[7] != "-1" ) _selectCreatureNoList.Add( System.Convert.ToInt32( splitData[7] ) );
			if( splitData[8] != "-1" ) _selectCreatureNoList.Add( System.Convert.ToInt32( splitData[8] ) );
			if( splitData[9] != "-1" ) _selectCreatureNoList.Add( System.Convert.ToInt32( splitData[9] ) );
			if( splitData[10] != "-1" ) _enforceCreatureNoList.Add( System.Convert.ToInt32( splitData[10] ) );
			if( splitData[11] != "-1" ) _enforceCreatureNoList.Add( System.Convert.ToInt32( splitData[11] ) );
			if( splitData[12] != "-1" ) _enforceCreatureNoList.Add( System.Convert.ToInt32( splitData[12] ) );
			if( splitData[13] != "-1" ) _enforceCreatureNoList.Add( System.Convert.ToInt32( splitData[13] ) );
			if( splitData[14] != "-1" ) _enforceCreatureNoList.Add( System.Convert.ToInt32( splitData[14] ) );
		}
		
		public int       no { get { return _no; } }
		/// <summary>
		/// The getters hand out the stored lists themselves, so a caller that adds or removes
		/// entries changes the table for every later reader.
		/// </summary>
		public List< int >    creatureList { get { return _creatureList; } }
		public List< int >    selectCreatureNoList { get { return _selectCreatureNoList; } }
		public List< int > enforceCreatureNoList { get { return _enforceCreatureNoList; } }
	}
	
	internal class TableStartSetting : GSingleton<TableStartSetting>
	{
		Language _localize = Language.None;
		Dictionary<int, TableStartSettingData >	_sheet = new Dictionary<int, TableStartSettingData>();

		public TableStartSetting()
		{
			TextAsset textAsset = ( TextAsset )ResourceLoader.LoadResource( "TableData/190_StartSetting", typeof( TextAsset ) );
			string[] lineString = textAsset.text.Split( '\n');
			
			//	Starting point depends on table data Excel.
			for( int i = 1 ; i < lineString.Length ; ++i )
			{
				// Splitting on '\r' and keeping the first piece removes a trailing carriage return
				// before the tab split.
				string[] splitString = lineString[i].Split( '\r' );
				
				string[] splitData = splitString[0].Split( '\t' );
				
				//  The length of valid data is at least two.
				if( splitData.Length <= 1 ) continue;
				
				TableStartSettingData tableData = new TableStartSettingData( splitData );
				// A duplicate no makes Add throw ArgumentException and stops the load.
				_sheet.Add( tableData.no , tableData );
			}
		}
		
		public Language localize { get { return _localize; } }
		
		public static int GetTableCount() { return instance._sheet.Count; }
		public static TableStartSettingData GetData( int tableNo ) { return instance._sheet[ tableNo ]; }
		public static Dictionary<int, TableStartSettingData > GetSheet() { return instance._sheet; }
		
		public static int GetNo( int tableNo ) { return instance._sheet[ tableNo ].no; } 
		public static List< int > GetCreatureList( int tableNo ) { return instance._sheet[ tableNo ].creatureList; } 
		/// <summary>
		/// order is a position in the filtered list, not a column: in the example above, order 1
		/// returns 9. An order at or past the list's Count throws ArgumentOutOfRangeException.
		/// </summary>
		public static int GetCreatureByOrder( int tableNo , int order ) { return instance._sheet[ tableNo ].creatureList[ order ]; } 
		public static List< int > GetSelectCreatureNoList( int tableNo ) { return instance._sheet[ tableNo ].selectCreatureNoList; } 
		public static int GetSelectCreatureNoByOrder( int tableNo , int order ) { return instance._sheet[ tableNo ].selectCreatureNoList[ order ]; } 
		public static List< int > GetEnforceCreatureNoList( int tableNo ) { return instance._sheet[ tableNo ].enforceCreatureNoList; } 
		public static int GetEnforceCreatureNoByOrder( int tableNo , int order ) { return instance._sheet[ tableNo ].enforceCreatureNoList[ order ]; } 
	}
}
