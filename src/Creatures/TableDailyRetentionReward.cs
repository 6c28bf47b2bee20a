/*
 * Loads daily retention reward rows from a tab-separated resource, where each row holds up to two
 * reward slots, and overlays the slot descriptions with per-language text.
 * TableDailyRetentionRewardData collects each pair of optional columns into lists, skipping cells
 * marked "-1". TableDailyRetentionReward parses the base file in its constructor, then applies the
 * current StringTableLoader language. Description getters, GetData and GetSheet reload when the
 * current language differs from the applied one, while time, image, type and amount getters read
 * the lists as parsed. Lookups index the dictionary and the lists directly, so an unknown number
 * or an order past a list's end throws.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Creatures
{
public class TableDailyRetentionRewardData
{
    protected int _no;
    protected List<string> _descriptionList = new List<string>();
    protected List<int> _rewardOpenTimeList = new List<int>();
    protected List<int> _rewardCloseTimeList = new List<int>();
    protected List<string> _rewardImageList = new List<string>();
    protected List<ItemType> _rewardTypeList = new List<ItemType>();
    protected List<int> _rewardAmountList = new List<int>();
	
	/// <summary>
	/// Columns 1 to 12 hold two slots: descriptions in 1 and 2, open and close times in 3/4 and
	/// 5/6, images in 7 and 8, and type and amount in 9/10 and 11/12.
	/// </summary>
	public TableDailyRetentionRewardData( string[] splitData ) 
	{
        _no = Convert.ToInt32(splitData[0]);

        // A "-1" cell is left out rather than stored, so each list holds zero to two entries, and
        // an entry's index is its position among the present cells, not its slot. For example,
        // with column 3 "-1" and column 5 "600", rewardOpenTimeList is [600] and order 0 refers to
        // the second slot's time.
        if (splitData[1] != "-1")
            _descriptionList.Add(splitData[1]);

        if (splitData[2] != "-1")
            _descriptionList.Add(splitData[2]);

        if (splitData[3] != "-1")
            _rewardOpenTimeList.Add(Convert.ToInt32(splitData[3]));

        if (splitData[4] != "-1")
            _rewardCloseTimeList.Add(Convert.ToInt32(splitData[4]));

        if (splitData[5] != "-1")
            _rewardOpenTimeList.Add(Convert.ToInt32(splitData[5]));

        if (splitData[6] != "-1")
            _rewardCloseTimeList.Add(Convert.ToInt32(splitData[6]));

        if (splitData[7] != "-1")
            _rewardImageList.Add(splitData[7]);

        if (splitData[8] != "-1")
            _rewardImageList.Add(splitData[8]);

        if (splitData[9] != "-1")
            _rewardTypeList.Add((ItemType)Convert.ToInt32(splitData[9]));

        if (splitData[10] != "-1")
            _rewardAmountList.Add(Convert.ToInt32(splitData[10]));

        if (splitData[11] != "-1")
            _rewardTypeList.Add((ItemType)Convert.ToInt32(splitData[11]));

        if (splitData[12] != "-1")
            _rewardAmountList.Add(Convert.ToInt32(splitData[12]));
	}

    public int no { get { return _no; } }
    public List<string> descriptionList { get { return _descriptionList; } }
    public List<int> rewardOpenTimeList { get { return _rewardOpenTimeList; } }
    public List<int> rewardCloseTimeList { get { return _rewardCloseTimeList; } }
    public List<string> rewardImageList { get { return _rewardImageList; } }
    public List<ItemType> rewardTypeList { get { return _rewardTypeList; } }
    public List<int> rewardAmountList { get { return _rewardAmountList; } }
	
	/// <summary>
	/// Writes indexes 0 and 1 in place, so it needs both description cells present in the base row
	/// and at least two text columns after the number in the localized row; otherwise it throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public void ChangeLocalizeData(List<string> localizeString)
	{
		this._descriptionList[0] = localizeString[0];
		this._descriptionList[1] = localizeString[1];
	}
}

internal class TableDailyRetentionReward : GSingleton<TableDailyRetentionReward>
{
	/// <summary>
	/// Language last accepted by ReloadStringSheet, which the getters compare against
	/// StringTableLoader's current language.
	/// </summary>
	Language _localize;

	/// <summary>
	/// Localized columns per row number, cleared and rebuilt on each reload.
	/// </summary>
	Dictionary<int, List<string>> _stringSheet = new Dictionary<int, List<string>>();
	
	Dictionary<int, TableDailyRetentionRewardData>	_sheet = new Dictionary<int, TableDailyRetentionRewardData>();
	
	public TableDailyRetentionReward()
	{
        TextAsset txt = (TextAsset)ResourceLoader.LoadResource("TableData/527_DailyRetentionReward", typeof(TextAsset));
		var records = txt.text.Split( '\n' );
        for (int i = 1; i < records.Length; ++i)
		{
			string[] line = records[i].Split( '\r' );
			string[] cols = line[0].Split('\t');
			if( cols.Length <= 1 )
				continue;
			TableDailyRetentionRewardData data = new TableDailyRetentionRewardData( cols );
            _sheet.Add(data.no, data);
        }

        // Called once the base rows are in _sheet, since the overlay updates those entries by
        // number.
        ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );
	}

	public Language localize { get { return _localize; } }

	public static int GetTableCount()
	{
        return GSingleton<TableDailyRetentionReward>.instance._sheet.Count;
	}

    public static TableDailyRetentionRewardData GetData(int tableNo)
	{
		// Lazy reload: a language switch since the last call is applied before the row is
		// returned.
		if( GSingleton<TableDailyRetentionReward>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage )
			GSingleton<TableDailyRetentionReward>.instance.ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );

        return GSingleton<TableDailyRetentionReward>.instance._sheet[tableNo];
    }
	
	public static Dictionary<int, TableDailyRetentionRewardData> GetSheet()
	{
		if( GSingleton<TableDailyRetentionReward>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage )
			GSingleton<TableDailyRetentionReward>.instance.ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );

        return GSingleton<TableDailyRetentionReward>.instance._sheet;
	}

    public static int GetNo(int tableNo)
    {
        return GSingleton<TableDailyRetentionReward>.instance._sheet[tableNo].no;
    }

    public static List<string> GetDescriptionList(int tableNo)
    {
        if( GSingleton<TableDailyRetentionReward>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage )
            GSingleton<TableDailyRetentionReward>.instance.ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );

        return GSingleton<TableDailyRetentionReward>.instance._sheet[tableNo].descriptionList;
    }

    /// <summary>
    /// Orders 0 and 1 index the two descriptions, which hold the localized text after a reload.
    /// </summary>
    public static string GetDescriptionByOrder(int tableNo, int order)
    {
        if( GSingleton<TableDailyRetentionReward>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage )
            GSingleton<TableDailyRetentionReward>.instance.ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );

        return GSingleton<TableDailyRetentionReward>.instance._sheet[tableNo].descriptionList[order];
    }

    public static List<int> GetRewardOpenTimeList(int tableNo)
    {
        return GSingleton<TableDailyRetentionReward>.instance._sheet[tableNo].rewardOpenTimeList;
    }

    /// <summary>
    /// Because absent cells are skipped, order counts the present times only, and the open and
    /// close lists can differ in length when only one cell of a pair is "-1".
    /// </summary>
    public static int GetRewardOpenTimeByOrder(int tableNo, int order)
    {
        return GSingleton<TableDailyRetentionReward>.instance._sheet[tableNo].rewardOpenTimeList[order];
    }

    public static List<int> GetRewardCloseTimeList(int tableNo)
    {
        return GSingleton<TableDailyRetentionReward>.instance._sheet[tableNo].rewardCloseTimeList;
    }

    public static int GetRewardCloseTimeByOrder(int tableNo, int order)
    {
        return GSingleton<TableDailyRetentionReward>.instance._sheet[tableNo].rewardCloseTimeList[order];
    }

    public static List<string> GetRewardImageList(int tableNo)
    {
        return GSingleton<TableDailyRetentionReward>.instance._sheet[tableNo].rewardImageList;
    }

    public static string GetRewardImageByOrder(int tableNo, int order)
    {
        return GSingleton<TableDailyRetentionReward>.instance._sheet[tableNo].rewardImageList[order];
    }

    public static List<ItemType> GetRewardTypeList(int tableNo)
    {
        return GSingleton<TableDailyRetentionReward>.instance._sheet[tableNo].rewardTypeList;
    }

    public static ItemType GetRewardTypeByOrder(int tableNo, int order)
    {
        return GSingleton<TableDailyRetentionReward>.instance._sheet[tableNo].rewardTypeList[order];
    }

    public static List<int> GetRewardAmountList(int tableNo)
    {
        return GSingleton<TableDailyRetentionReward>.instance._sheet[tableNo].rewardAmountList;
    }

    public static int GetRewardAmountByOrder(int tableNo, int order)
    {
        return GSingleton<TableDailyRetentionReward>.instance._sheet[tableNo].rewardAmountList[order];
    }

    public void ReloadStringSheet(Language nation)
    {
        // None keeps the base file's descriptions; a repeat of the loaded language is a no-op.
        if (nation == Language.None)
            return;

        if (_localize == nation)
            return;

        // Once a language has been applied, a later call with None keeps that language's text,
        // because the base descriptions are not retained.
        _localize = nation;
        _stringSheet.Clear();

        // The resource name is the base name plus the enum member's name, so a member X gives
        // "TableDataLocalize/527_DailyRetentionReward_X".
        string fileName = "TableDataLocalize/527_DailyRetentionReward_" + nation.ToString();

        TextAsset txt = (TextAsset)ResourceLoader.LoadResource(fileName, typeof(TextAsset));
        var records = txt.text.Split( '\n' );
        for (int i = 1; i < records.Length; ++i)
        {
            string[] line = records[i].Split('\r');
            string[] cols = line[0].Split('\t');
            if (cols.Length <= 1)
                continue;
            int tableNo = Convert.ToInt32(cols[0]);
            var columns = new List<string>();
            for (int col = 1; col < cols.Length; ++col)
                columns.Add(cols[col]);

            // A repeated number in the localized file throws ArgumentException here, and a number
            // absent from the base sheet throws KeyNotFoundException on the next line.
            _stringSheet.Add(tableNo, columns);
            _sheet[tableNo].ChangeLocalizeData(columns);
        }
    }
}
}
