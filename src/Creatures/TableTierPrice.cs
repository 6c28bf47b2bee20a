/*
 * Loads the tier price table, a tab-separated text resource, into a singleton dictionary keyed by
 * each row's no. Each row holds a tier string and one price per currency column. The constructor
 * parses every data line through TableTierPriceData, and the static getters then look a row up by
 * tableNo and return one field.
 */
using System.Collections.Generic;
using UnityEngine;

//525_TierPrice
//TableTierPrice
namespace Creatures
{
	public class TableTierPriceData
	{
		protected int       _no = 0;
		protected string    _tier = null;
		/// <summary>
		/// Prices are float, so they keep only about seven significant digits: a value such as
		/// 1234567.89 is stored as 1234567.875.
		/// </summary>
		protected float       _currencyUSD = 0;
		protected float       _currencyHKD = 0;
		protected float       _currencyTWD = 0;
		protected float       _currencyKRW = 0;
		protected float       _currencyVND = 0;
		protected float       _currencyTHB = 0;
		protected float       _currencyMYR = 0;
		protected float       _currencyIDR = 0;
		protected float       _currencyKORIOS = 0;
		protected float       _currencyCNY = 0;
		
		/// <summary>
		/// Needs at least twelve fields. Convert.ToSingle parses with the current culture, so the
		/// file's decimal separator must match it, and an empty or non-numeric cell throws
		/// FormatException.
		/// </summary>
		public TableTierPriceData( string[] splitData )
		{
			_no = System.Convert.ToInt32( splitData[0] );
			_tier = splitData[1];
			_currencyUSD = System.Convert.ToSingle( splitData[2] );
			_currencyHKD = System.Convert.ToSingle( splitData[3] );
			_currencyTWD = System.Convert.ToSingle( splitData[4] );
			_currencyKRW = System.Convert.ToSingle( splitData[5] );
			_currencyVND = System.Convert.ToSingle( splitData[6] );
			_currencyTHB = System.Convert.ToSingle( splitData[7] );
			_currencyMYR = System.Convert.ToSingle( splitData[8] );
			_currencyIDR = System.Convert.ToSingle( splitData[9] );
			_currencyKORIOS = System.Convert.ToSingle( splitData[10] );
			_currencyCNY = System.Convert.ToSingle( splitData[11] );
		}
		
		public int       no { get { return _no; } }
		public string    tier { get { return _tier; } }
		public float       currencyUSD { get { return _currencyUSD; } }
		public float       currencyHKD { get { return _currencyHKD; } }
		public float       currencyTWD { get { return _currencyTWD; } }
		public float       currencyKRW { get { return _currencyKRW; } }
		public float       currencyVND { get { return _currencyVND; } }
		public float       currencyTHB { get { return _currencyTHB; } }
		public float       currencyMYR { get { return _currencyMYR; } }
		public float       currencyIDR { get { return _currencyIDR; } }
		public float       currencyKORIOS { get { return _currencyKORIOS; } }
		public float       currencyCNY { get { return _currencyCNY; } }
	}
	
	internal class TableTierPrice : GSingleton<TableTierPrice>
	{
		/// <summary>
		/// Nothing in this class assigns _localize, so localize reports None.
		/// </summary>
		Language _localize = Language.None;
		Dictionary<int, TableTierPriceData >	_sheet = new Dictionary<int, TableTierPriceData>();

		public TableTierPrice()
		{
			TextAsset textAsset = ( TextAsset )ResourceLoader.LoadResource( "TableData/525_TierPrice", typeof( TextAsset ) );
			// The first line is a header and is skipped by starting the loop at 1. A trailing
			// newline leaves an empty last line, which the length check drops.
			string[] lineString = textAsset.text.Split( '\n');
			
			//	Starting point depends on table data Excel.
			for( int i = 1 ; i < lineString.Length ; ++i )
			{
				// Keeping only the first '\r' piece strips a Windows line ending from the last
				// field.
				string[] splitString = lineString[i].Split( '\r' );
				
				string[] splitData = splitString[0].Split( '\t' );
				
				//  The length of valid data is at least two.
				if( splitData.Length <= 1 ) continue;
				
				TableTierPriceData tableData = new TableTierPriceData( splitData );
				// A no that is already present makes Add throw and halts the constructor.
				_sheet.Add( tableData.no , tableData );
			}
		}
		
		public Language localize { get { return _localize; } }
		
		public static int GetTableCount() { return instance._sheet.Count; }
		/// <summary>
		/// Every getter indexes the dictionary directly, so a missing tableNo throws
		/// KeyNotFoundException. GetSheet returns the stored dictionary itself.
		/// </summary>
		public static TableTierPriceData GetData( int tableNo ) { return instance._sheet[ tableNo ]; }
		public static Dictionary<int, TableTierPriceData > GetSheet() { return instance._sheet; }
		
		public static int GetNo( int tableNo ) { return instance._sheet[ tableNo ].no; } 
		public static string GetTier( int tableNo ) { return instance._sheet[ tableNo ].tier; } 
		/// <summary>
		/// Each currency getter returns the parsed column value unchanged; no conversion between
		/// currencies happens here.
		/// </summary>
		public static float GetCurrencyUSD( int tableNo ) { return instance._sheet[ tableNo ].currencyUSD; } 
		public static float GetCurrencyHKD( int tableNo ) { return instance._sheet[ tableNo ].currencyHKD; } 
		public static float GetCurrencyTWD( int tableNo ) { return instance._sheet[ tableNo ].currencyTWD; } 
		public static float GetCurrencyKRW( int tableNo ) { return instance._sheet[ tableNo ].currencyKRW; } 
		public static float GetCurrencyVND( int tableNo ) { return instance._sheet[ tableNo ].currencyVND; } 
		public static float GetCurrencyTHB( int tableNo ) { return instance._sheet[ tableNo ].currencyTHB; } 
		public static float GetCurrencyMYR( int tableNo ) { return instance._sheet[ tableNo ].currencyMYR; } 
		public static float GetCurrencyIDR( int tableNo ) { return instance._sheet[ tableNo ].currencyIDR; } 
		public static float GetCurrencyKORIOS( int tableNo ) { return instance._sheet[ tableNo ].currencyKORIOS; } 
		public static float GetCurrencyCNY( int tableNo ) { return instance._sheet[ tableNo ].currencyCNY; } 
	}
}
