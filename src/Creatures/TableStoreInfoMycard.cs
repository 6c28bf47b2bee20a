/*
 * Holds store product rows with a single product id column, parsed from a tab-separated base table
 * and overlaid with localized name and description. The constructor builds _sheet and then applies
 * the current language from StringTableLoader. GetData, GetSheet, GetName and GetDescription
 * re-check that language before returning, so a switch takes effect on their next call. The other
 * getters return unlocalized columns directly.
 */
using System.Collections.Generic;
using UnityEngine;

//540_StoreInfoMycard
//TableStoreInfoMycard
namespace Creatures
{
	public class TableStoreInfoMycardData
	{
		protected int _no;
		protected string _referenceName;
		protected string _name;
		protected string _currencyType;
		protected int _amount;
		protected string _productIdForMycard;
		protected string _priceTier;
		protected string _description;
		protected int _priceTierNo;
		
		/// <summary>
		/// Reads columns 0 to 8 in order, so a row needs nine or more fields. The three numeric
		/// columns throw FormatException on text that is not a whole number.
		/// </summary>
		public TableStoreInfoMycardData( string[] splitData )
		{
			_no = System.Convert.ToInt32( splitData[0] );
			_referenceName = splitData[1];
			_name = splitData[2];
			_currencyType = splitData[3];
			_amount = System.Convert.ToInt32( splitData[4] );
			_productIdForMycard = splitData[5];
			_priceTier = splitData[6];
			_description = splitData[7];
			_priceTierNo = System.Convert.ToInt32( splitData[8] );
		}
		
		public int no{
			get{
				return _no;
			}
		}
		
		public string referenceName{
			get{
				return _referenceName;
			}
		}
		
		public string name{
			get{
				return _name;
			}
		}
		
		public string currencyType{
			get{
				return _currencyType;
			}
		}
		
		public int amount{
			get{
				return _amount;
			}
		}
		
		public string productIdForMycard{
			get{
				return _productIdForMycard;
			}
		}
		
		public string priceTier{
			get{
				return _priceTier;
			}
		}
		
		public string description{
			get{
				return _description;
			}
		}
		
		public int priceTierNo{
			get{
				return _priceTierNo;
			}
		}
		
		/// <summary>
		/// Index 0 replaces the name and index 1 the description. A list shorter than two throws
		/// ArgumentOutOfRangeException, which a localized row with only a key and one text field
		/// would produce.
		/// </summary>
		public void ChangeLocalizeData(List<string> localizeString)
		{
			_name = localizeString[0];
			_description = localizeString[1];
		}
	}
	
	internal class TableStoreInfoMycard : GSingleton<TableStoreInfoMycard>
	{
		/// <summary>
		/// Marks the language already applied, so repeat reloads for that language return early.
		/// </summary>
		Language _localize = Language.None;
		Dictionary< int, List< string > > _stringSheet = new Dictionary< int, List< string > >();
		Dictionary< int, TableStoreInfoMycardData > _sheet = new Dictionary< int, TableStoreInfoMycardData >();

		public TableStoreInfoMycard()
		{
			TextAsset textAsset = ( TextAsset )ResourceLoader.LoadResource( "TableData/540_StoreInfoMycard", typeof( TextAsset ) );
			string[] lineString = textAsset.text.Split( '\n');
			
			//	Starting point depends on table data Excel.
			for( int i = 1 ; i < lineString.Length ; ++i )
			{
				string[] splitString = lineString[i].Split( '\r' );
				
				string[] splitData = splitString[0].Split( '\t' );
				
				//  The length of valid data is at least two.
				if( splitData.Length <= 1 ) continue;
				
				TableStoreInfoMycardData tableData = new TableStoreInfoMycardData( splitData );
				_sheet.Add( tableData.no , tableData );
			}
			
			// Applies the current language at build time; a None language leaves the base text in
			// place.
			ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );
		}
		
		public Language localize { get { return _localize; } }
		
		public static int GetTableCount() { return instance._sheet.Count; }
		public static TableStoreInfoMycardData GetData( int tableNo ) 
		{ 
			// The check compares against curLanguage on every call, so callers need not reload
			// after changing language.
			if( instance.localize != GSingleton<StringTableLoader>.instance.curLanguage )  instance.ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );
			return instance._sheet[ tableNo ]; 
		}
		
		public static Dictionary<int, TableStoreInfoMycardData > GetSheet() 
		{
			if( instance.localize != GSingleton<StringTableLoader>.instance.curLanguage )  instance.ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );
			return instance._sheet; 
		}
		
		public static int GetNo( int tableNo ) { return instance._sheet[ tableNo ].no; }
		
		public static string GetReferenceName(int tableNo) { return instance._sheet[ tableNo ].referenceName; }
		
		public static string GetName(int tableNo) 
		{ 
			if( instance.localize != GSingleton<StringTableLoader>.instance.curLanguage )  instance.ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );
			return instance._sheet[ tableNo ].name; 
		}
		
		public static string GetCurrencyType(int tableNo) { return instance._sheet[ tableNo ].currencyType; }
		
		public static int GetAmount(int tableNo) { return instance._sheet[ tableNo ].amount; }
		
		public static string GetProductIdForMycard(int tableNo) { return instance._sheet[ tableNo ].productIdForMycard; }
		
		public static string GetPriceTier(int tableNo) { return instance._sheet[ tableNo ].priceTier; }
		
		public static string GetDescription(int tableNo) 
		{ 
			if( instance.localize != GSingleton<StringTableLoader>.instance.curLanguage )  instance.ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );
			return instance._sheet[ tableNo ].description; 
		}
		
		public static int GetPriceTierNo(int tableNo) { return instance._sheet[ tableNo ].priceTierNo; }
		
		
		/// <summary>
		/// Skips None and the language already applied. Otherwise it replaces the name and
		/// description of each row listed in the language file.
		/// </summary>
		public void ReloadStringSheet( Language nation )
		{
			if( nation == Language.None ) return;
			// Both guards run before _localize changes, so an ignored call leaves the state as it
			// was.
			if( _localize == nation ) return;

			_localize = nation;
			// _localize is set before the file is read. If the load throws part-way, the language
			// still counts as applied, and later getters will not retry it.
			_stringSheet.Clear();

			// The file name is the base table name plus an underscore and the enum member's name.
			string path = "TableDataLocalize/540_StoreInfoMycard_" + nation.ToString();
			TextAsset textAsset = ( TextAsset )ResourceLoader.LoadResource( path , typeof( TextAsset ) );
			string[] lineString = textAsset.text.Split( '\n');

			for( int i = 1 ; i < lineString.Length ; ++i )
			{
				string[] splitString = lineString[i].Split( '\r' );
				string[] splitData = splitString[0].Split( '\t' );

				if( splitData.Length <= 1 ) continue;

				int key = System.Convert.ToInt32( splitData[0] );
				List< string > data = new List< string >();
				for(int j = 1; j < splitData.Length; j++)
				{
					data.Add( splitData[j] );
				}
				_stringSheet.Add( key , data );
				// Only rows listed in the file change. A key absent from _sheet throws
				// KeyNotFoundException, and a key repeated in the file makes the Add above throw.
				_sheet[key].ChangeLocalizeData(data);
			}
		}
	}
}
