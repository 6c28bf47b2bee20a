/*
 * Loads the creature upgrade table from a tab-separated text resource into a dictionary keyed by
 * each row's number. It exposes static lookups for a row's tier cap and for its per-order lists of
 * upgrade rates, fail bonuses and gold costs. The constructor parses the whole file once, and
 * every static getter goes through the GSingleton instance and indexes the dictionary directly. An
 * unknown number therefore throws KeyNotFoundException, and an order outside a list's range throws
 * ArgumentOutOfRangeException.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Creatures
{
    internal class TableCreatureUpgrade : GSingleton<TableCreatureUpgrade>
    {
        Language _localize;

        Dictionary<int, TableCreatureUpgradeData> _sheet = new Dictionary<int, TableCreatureUpgradeData>();

        public TableCreatureUpgrade()
        {
            TextAsset txt = (TextAsset)ResourceLoader.LoadResource("TableData/115_CreatureUpgrade", typeof(TextAsset));
            var records = txt.text.Split( '\n' );
            // Row 0 is the header, so parsing starts at row 1.
            for( int i = 1; i < records.Length; ++i )
            {
                // Splitting on '\r' and keeping the first part drops a Windows line ending.
                string[] line = records[i].Split( '\r' );
                string[] cols = line[0].Split('\t');
                // A blank or trailing line yields one column and is skipped.
                if( cols.Length <= 1 )
                    continue;

                TableCreatureUpgradeData data = new TableCreatureUpgradeData( cols );
                // Add throws ArgumentException if two rows share a number, so row numbers must be
                // unique.
                _sheet.Add( data.no, data );
            }
        }

        public Language localize { get { return _localize; } }

        public static int GetTableCount()
        {
            return GSingleton<TableCreatureUpgrade>.instance._sheet.Count;
        }

        public static TableCreatureUpgradeData GetData(int tableNo)
        {
            return GSingleton<TableCreatureUpgrade>.instance._sheet[tableNo];
        }

        public static Dictionary<int, TableCreatureUpgradeData> GetSheet()
        {
            return GSingleton<TableCreatureUpgrade>.instance._sheet;
        }

        public static int GetNo(int tableNo)
        {
            return GSingleton<TableCreatureUpgrade>.instance._sheet[tableNo].no;
        }

        public static int GetMaxUpgradeTier(int tableNo)
        {
            return GSingleton<TableCreatureUpgrade>.instance._sheet[tableNo].maxUpgradeTier;
        }

        public static List<int> GetUpgradeRateList(int tableNo)
        {
            return GSingleton<TableCreatureUpgrade>.instance._sheet[tableNo].upgradeRateList;
        }

        /// <summary>
        /// order is a zero-based index into the row's list, so order 0 reads the first entry.
        /// </summary>
        public static int GetUpgradeRateByOrder(int tableNo, int order)
        {
            return GSingleton<TableCreatureUpgrade>.instance._sheet[tableNo].upgradeRateList[order];
        }

        public static List<int> GetUpgradeFailBonusList(int tableNo)
        {
            return GSingleton<TableCreatureUpgrade>.instance._sheet[tableNo].upgradeFailBonusList;
        }

        public static int GetUpgradeFailBonusByOrder(int tableNo, int order)
        {
            return GSingleton<TableCreatureUpgrade>.instance._sheet[tableNo].upgradeFailBonusList[order];
        }

        public static List<int> GetUpgradeCostGoldList(int tableNo)
        {
            return GSingleton<TableCreatureUpgrade>.instance._sheet[tableNo].upgradeCostGoldList;
        }

        public static int GetUpgradeCostGoldByOrder(int tableNo, int order)
        {
            return GSingleton<TableCreatureUpgrade>.instance._sheet[tableNo].upgradeCostGoldList[order];
        }
    }
}
