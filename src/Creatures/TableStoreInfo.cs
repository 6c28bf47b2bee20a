/*
 * Loads store product rows from a tab-separated base table and overlays their name and description
 * with text from a per-language table. The constructor fills _sheet from the base table, then
 * applies StringTableLoader's current language through ReloadStringSheet. GetData, GetSheet,
 * GetName and GetDescription first compare the applied language with the current one and reload on
 * a mismatch, so a language switch shows up on the next such call. The other getters read columns
 * that the overlay does not touch and skip that check.
 */
using System.Collections.Generic;
using UnityEngine;

//524_StoreInfo
//TableStoreInfo
namespace Creatures
{
	public class TableStoreInfoData
	{
		protected int _no;
		protected string _referenceName;
		protected string _name;
		protected string _currencyType;
		protected int _amount;
		protected string _productIdForIOS;
		protected string _productIdForAndroid;
		protected string _priceTier;
		protected string _description;
		protected int _priceTierNo;
		protected ShopCategory _storeType;
		
		/// <summary>
		/// Columns 0 to 10 map in order, so a row needs at least eleven fields. The last is cast
		/// straight to ShopCategory, and C# allows that cast for any integer, whether or not it
		/// names a defined member.
		/// </summary>
		public TableStoreInfoData( string[] splitData )
		{
			_no = System.Convert.ToInt32( splitData[0] );
			_referenceName = splitData[1];
			_name = splitData[2];
			_currencyType = splitData[3];
			_amount = System.Convert.ToInt32( splitData[4] );
			_productIdForIOS = splitData[5];
			_productIdForAndroid = splitData[6];
			_priceTier = splitData[7];
			_description = splitData[8];
			_priceTierNo = System.Convert.ToInt32( splitData[9] );
			_storeType = (ShopCategory) System.Convert.ToInt32( splitData[10] );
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
		
		public string productIdForIOS{
			get{
				return _productIdForIOS;
			}
		}
		
		public string productIdForAndroid{
			get{
				return _productIdForAndroid;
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
		
		public ShopCategory storeType{
			get{
				return _storeType;
			}
		}
		
		/// <summary>
		/// Takes entry 0 as the name and entry 1 as the description, so the list must hold at least
		/// two strings. Any further entries are ignored.
		/// </summary>
		public void ChangeLocalizeData(List<string> localizeString)
		{
			_name = localizeString[0];
			_description = localizeString[1];
		}
	}
	
	internal class TableStoreInfo : GSingleton<TableStoreInfo>
	{
		/// <summary>
		/// The language whose text is currently in the rows. It stays None until a reload with a
		/// language other than None runs.
		/// </summary>
		Language _localize = Language.None;
		Dictionary< int, List< string > > _stringSheet = new Dictionary< int, List< string > >();
		Dictionary< int, TableStoreInfoData > _sheet = new Dictionary< int, TableStoreInfoData >();

		public TableStoreInfo()
		{
			TextAsset textAsset = ( TextAsset )ResourceLoader.LoadResource( "TableData/524_StoreInfo", typeof( TextAsset ) );
			string[] lineString = textAsset.text.Split( '\n');
			
			//	Starting point depends on table data Excel.
			for( int i = 1 ; i < lineString.Length ; ++i )
			{
				string[] splitString = lineString[i].Split( '\r' );
				
				string[] splitData = splitString[0].Split( '\t' );
				
				//  The length of valid data is at least two.
				if( splitData.Length <= 1 ) continue;
				
				TableStoreInfoData tableData = new TableStoreInfoData( splitData );
				_sheet.Add( tableData.no , tableData );
			}
			
			// When the current language is None the reload returns at once, and the rows keep the
			// base table's text.
			ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );
		}
		
		public Language localize { get { return _localize; } }
		
		public static int GetTableCount() { return instance._sheet.Count; }
		public static TableStoreInfoData GetData( int tableNo ) 
		{ 
			// Reloading here, and not only in the constructor, picks up a language changed after
			// the table was built.
			if( instance.localize != GSingleton<StringTableLoader>.instance.curLanguage )  instance.ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );
			return instance._sheet[ tableNo ]; 
		}
		
		public static Dictionary<int, TableStoreInfoData > GetSheet() 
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
		
		public static string GetProductIdForIOS(int tableNo) { return instance._sheet[ tableNo ].productIdForIOS; }
		
		public static string GetProductIdForAndroid(int tableNo) { return instance._sheet[ tableNo ].productIdForAndroid; }
		
		public static string GetPriceTier(int tableNo) { return instance._sheet[ tableNo ].priceTier; }
		
		public static string GetDescription(int tableNo) 
		{ 
			if( instance.localize != GSingleton<StringTableLoader>.instance.curLanguage )  instance.ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );
			return instance._sheet[ tableNo ].description; 
		}
		
		public static int GetPriceTierNo(int tableNo) { return instance._sheet[ tableNo ].priceTierNo; }
		
		public static ShopCategory GetStoreType(int tableNo) { return instance._sheet[ tableNo ].storeType; }
		
		
		/// <summary>
		/// Loads the language file for nation and overwrites the name and description of matching
		/// rows. It does nothing for None or for a language that is already loaded.
		/// </summary>
		public void ReloadStringSheet( Language nation )
		{
			if( nation == Language.None ) return;
			if( _localize == nation ) return;

			_localize = nation;
			// Clearing first keeps the Add below from meeting keys left over from the previous
			// language.
			_stringSheet.Clear();

			// nation.ToString() gives the enum member's name, so a member named X loads
			// TableDataLocalize/524_StoreInfo_X.
			string path = "TableDataLocalize/524_StoreInfo_" + nation.ToString();
			TextAsset textAsset = ( TextAsset )ResourceLoader.LoadResource( path , typeof( TextAsset ) );
			string[] lineString = textAsset.text.Split( '\n');

			for( int i = 1 ; i < lineString.Length ; ++i )
			{
				string[] splitString = lineString[i].Split( '\r' );
				string[] splitData = splitString[0].Split( '\t' );

				if( splitData.Length <= 1 ) continue;

				int key = System.Convert.ToInt32( splitData[0] );
				List< string > data = new List< string >();
				// Copies every field after the key, so for a row "5\tA\tB" the key is 5 and data
				// is ["A", "B"].
				for(int j = 1; j < splitData.Length; j++)
				{
					data.Add( splitData[j] );
				}
				_stringSheet.Add( key , data );
				// The key must exist in _sheet or this throws KeyNotFoundException. Rows missing
				// from the language file keep whatever text they last held; after a switch, that
				// is the previous language's text, not the base table's.
				_sheet[key].ChangeLocalizeData(data);
			}
		}
	}
}
