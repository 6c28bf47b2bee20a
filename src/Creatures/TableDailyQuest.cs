/*
 * Loads daily quest definitions from a tab-separated resource and overlays each quest's name and
 * description with text from a per-language file. TableDailyQuestData holds one parsed row.
 * TableDailyQuest parses the base file in its constructor, then applies the current
 * StringTableLoader language through ReloadStringSheet. Getters that return text, whole rows or
 * the sheet first compare the applied language with the current one and reload on a mismatch, so a
 * language switch is picked up lazily. Getters for numeric fields skip that check. All lookups
 * index the dictionary, so an unknown quest number throws.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Creatures
{
public class TableDailyQuestData
{
    protected int _no;
    protected string _name;
    protected int _tier;
    protected DailyQuestFunction _questFunction;
    protected int _linkedDailyQuestNo;
    protected int _functionValue;
    protected ItemType _rewardType;
    protected int _rewardNo;
    protected int _rewardAmount;
    protected string _description;
    protected ContentsType _contentsView;
	
	/// <summary>
	/// Columns are read by fixed position, 0 through 10. A row with fewer columns throws
	/// IndexOutOfRangeException, and a non-numeric value in a numeric column throws FormatException
	/// from Convert.ToInt32. The enum casts accept any integer, including ones with no named
	/// member.
	/// </summary>
	public TableDailyQuestData( string[] splitData ) 
	{
        _no = Convert.ToInt32(splitData[0]);
        _name = splitData[1];
        _tier = Convert.ToInt32(splitData[2]);
        _questFunction = (DailyQuestFunction)Convert.ToInt32(splitData[3]);
        _linkedDailyQuestNo = Convert.ToInt32(splitData[4]);
        _functionValue = Convert.ToInt32(splitData[5]);
        _rewardType = (ItemType)Convert.ToInt32(splitData[6]);
        _rewardNo = Convert.ToInt32(splitData[7]);
        _rewardAmount = Convert.ToInt32(splitData[8]);
        _description = splitData[9];
        _contentsView = (ContentsType)Convert.ToInt32(splitData[10]);
	}

    public int no { get { return _no; } }
	public string name { get { return _name; } }
	public int tier { get { return _tier; } }
    public DailyQuestFunction questFunction { get { return _questFunction; } }
    public int linkedDailyQuestNo { get { return _linkedDailyQuestNo; } }
    public int functionValue { get { return _functionValue; } }
    public ItemType rewardType { get { return _rewardType; } }
    public int rewardNo { get { return _rewardNo; } }
    public int rewardAmount { get { return _rewardAmount; } }
	public string description { get { return _description; } }
    public ContentsType contentsView { get { return _contentsView; } }

	
	/// <summary>
	/// Receives the localized row's columns after its number, so element 0 replaces the name and
	/// element 1 the description; the base file's text is overwritten, not kept alongside.
	/// </summary>
	public void ChangeLocalizeData(List<string> localizeString)
	{
		this._name = localizeString[0];
		this._description = localizeString[1];
	}
}

internal class TableDailyQuest : GSingleton<TableDailyQuest>
{
	/// <summary>
	/// Language last accepted by ReloadStringSheet; it keeps its default value until that method
	/// first accepts a language.
	/// </summary>
	Language _localize;

	/// <summary>
	/// Localized columns per quest number, rebuilt from scratch on each reload.
	/// </summary>
	Dictionary<int, List<string>> _stringSheet = new Dictionary<int, List<string>>();
	
	Dictionary<int, TableDailyQuestData>	_sheet = new Dictionary<int, TableDailyQuestData>();
	
	public TableDailyQuest()
	{
        TextAsset txt = (TextAsset)ResourceLoader.LoadResource("TableData/194_DailyQuest", typeof(TextAsset));
		var records = txt.text.Split( '\n' );
        for (int i = 1; i < records.Length; ++i)
		{
			string[] line = records[i].Split( '\r' );
			string[] cols = line[0].Split('\t');
			if( cols.Length <= 1 )
				continue;
			TableDailyQuestData data = new TableDailyQuestData( cols );
            _sheet.Add(data.no, data);
        }

        // Runs after the base rows exist, because the overlay writes into _sheet entries by
        // number.
        ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );
	}

	public Language localize { get { return _localize; } }

	public static int GetTableCount()
	{
        return GSingleton<TableDailyQuest>.instance._sheet.Count;
	}

    public static TableDailyQuestData GetData(int tableNo)
	{
		// Reloading on a mismatch means a caller holding the returned row sees text for the
		// current language.
		if( GSingleton<TableDailyQuest>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage )
			GSingleton<TableDailyQuest>.instance.ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );

        return GSingleton<TableDailyQuest>.instance._sheet[tableNo];
    }
	
	public static Dictionary<int, TableDailyQuestData> GetSheet()
	{
		if( GSingleton<TableDailyQuest>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage )
			GSingleton<TableDailyQuest>.instance.ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );

        return GSingleton<TableDailyQuest>.instance._sheet;
	}

    public static int GetNo(int tableNo)
    {
        return GSingleton<TableDailyQuest>.instance._sheet[tableNo].no;
    }

    public static string GetName(int tableNo)
    {
        if( GSingleton<TableDailyQuest>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage )
            GSingleton<TableDailyQuest>.instance.ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );

        return GSingleton<TableDailyQuest>.instance._sheet[tableNo].name;
    }

    public static int GetTier(int tableNo)
    {
        return GSingleton<TableDailyQuest>.instance._sheet[tableNo].tier;
    }

    public static DailyQuestFunction GetQuestFunction(int tableNo)
    {
        return GSingleton<TableDailyQuest>.instance._sheet[tableNo].questFunction;
    }

    public static int GetLinkedDailyQuestNo(int tableNo)
    {
        return GSingleton<TableDailyQuest>.instance._sheet[tableNo].linkedDailyQuestNo;
    }

    public static int GetFunctionValue(int tableNo)
    {
        return GSingleton<TableDailyQuest>.instance._sheet[tableNo].functionValue;
    }

    public static ItemType GetRewardType(int tableNo)
    {
        return GSingleton<TableDailyQuest>.instance._sheet[tableNo].rewardType;
    }

    public static int GetRewardNo(int tableNo)
    {
        return GSingleton<TableDailyQuest>.instance._sheet[tableNo].rewardNo;
    }

    public static int GetRewardAmount(int tableNo)
    {
        return GSingleton<TableDailyQuest>.instance._sheet[tableNo].rewardAmount;
    }

    public static string GetDescription(int tableNo)
    {
        if( GSingleton<TableDailyQuest>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage )
            GSingleton<TableDailyQuest>.instance.ReloadStringSheet( GSingleton<StringTableLoader>.instance.curLanguage );

        return GSingleton<TableDailyQuest>.instance._sheet[tableNo].description;
    }

    public static ContentsType GetContentsView(int tableNo)
    {
        return GSingleton<TableDailyQuest>.instance._sheet[tableNo].contentsView;
    }

    /// <summary>
    /// Does nothing for Language.None or for the language already loaded, so the base file's
    /// text is kept in those cases.
    /// </summary>
    public void ReloadStringSheet(Language nation)
    {
        // Once another language has been applied, returning here for None leaves that language's
        // text in place, since the base text was already overwritten.
        if (nation == Language.None)
            return;

        if (_localize == nation)
            return;

        _localize = nation;
        _stringSheet.Clear();

        // The resource name appends the enum member's name, so a member X loads
        // "TableDataLocalize/194_DailyQuest_X".
        string fileName = "TableDataLocalize/194_DailyQuest_" + nation.ToString();

        TextAsset txt = (TextAsset)ResourceLoader.LoadResource(fileName, typeof(TextAsset));
        var records = txt.text.Split( '\n' );
        for (int i = 1; i < records.Length; ++i)
        {
            string[] line = records[i].Split('\r');
            string[] cols = line[0].Split('\t');
            if (cols.Length <= 1)
                continue;
            // Column 0 is the quest number; the remaining columns are passed on in their file
            // order.
            int tableNo = Convert.ToInt32(cols[0]);
            var columns = new List<string>();
            for (int col = 1; col < cols.Length; ++col)
                columns.Add(cols[col]);

            // A number repeated in the localized file throws ArgumentException here, and a number
            // missing from the base sheet throws KeyNotFoundException on the next line.
            _stringSheet.Add(tableNo, columns);
            _sheet[tableNo].ChangeLocalizeData(columns);
        }
    }
}
}
