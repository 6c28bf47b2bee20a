/*
 * Loads the creature skill table from a tab-separated text asset into a dictionary of row objects
 * keyed by each row's number, and serves those rows through static getters on the singleton
 * instance. Localized text comes from a second, per-language asset. ReloadStringSheet parses that
 * asset and pushes its columns into rows already in the dictionary, so the main table must be
 * parsed first. GetData, GetSheet, GetName and GetDescription compare the applied language with
 * the string loader's current language and reload before answering. The other getters read the
 * rows as they are. A few helpers at the end multiply a base number by a row's multi or ratio
 * column.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace Creatures
{
	/// <summary>
	/// Every static member below reads its state through
	/// GSingleton&lt;TableCreatureSkill&gt;.instance rather than through static fields.
	/// </summary>
	internal class TableCreatureSkill : GSingleton<TableCreatureSkill>
	{
		/// <summary>
		/// Language whose strings are currently applied to the rows; ReloadStringSheet compares
		/// against it and does no work when it already matches.
		/// </summary>
		private Language _localize;
		/// <summary>
		/// Raw localized columns per row number, holding everything after the first column of the
		/// localize asset; cleared and refilled on each real reload.
		/// </summary>
		private Dictionary<int, List<string>> _stringSheet = new Dictionary<int, List<string>>() ;
		/// <summary>
		/// Parsed skill rows keyed by their no column; a second row with the same no makes
		/// Dictionary.Add throw ArgumentException during construction.
		/// </summary>
		private Dictionary<int, TableCreatureSkillData> _sheet = new Dictionary<int, TableCreatureSkillData>() ;

		public TableCreatureSkill()
		{
			// If the loader returns null, the cast still succeeds and table.text then throws
			// NullReferenceException.
			TextAsset table = (TextAsset)ResourceLoader.LoadResource("TableData/120_CreatureSkill", typeof(TextAsset));
			string[] LineSplit = table.text.Split ('\n');
			// Starts at 1, so the first line is treated as a header and is never parsed as data.
			for(int i=1; i < LineSplit.Length; i++) {
				// Splitting on '\r' and keeping element 0 drops the carriage return left by CRLF
				// line endings; for example "12\tSlash\r" becomes "12\tSlash".
				string[] RowSplit = LineSplit[i].Split('\r');
				string[] TabSplit = RowSplit[0].Split ('\t');
				// A line with no tab, such as the empty string after a trailing newline, yields
				// one field and is skipped.
				if (TabSplit.Length <= 1)
					continue;

				TableCreatureSkillData row = new TableCreatureSkillData(TabSplit);
				_sheet.Add( row.no, row);
			}

			// Applies localized strings only after parsing, because ReloadStringSheet writes into
			// rows it looks up in _sheet and needs them present.
			ReloadStringSheet(GSingleton<StringTableLoader>.instance.curLanguage);
		}

		/// <summary>
		/// Exposes the language last applied; the getters below compare it with StringTableLoader's
		/// curLanguage.
		/// </summary>
		public Language localize { get {return _localize;}}
		/// <summary>
		/// Counts parsed rows only; the header and skipped tab-less lines are not included.
		/// </summary>
		static public int GetTableCount() { return GSingleton<TableCreatureSkill>.instance._sheet.Count; }
		/// <summary>
		/// Reloads strings first if the current language changed, so the returned row carries
		/// current text; an unknown tableNo throws KeyNotFoundException from the indexer.
		/// </summary>
		static public TableCreatureSkillData GetData( int tableNo ) { if(GSingleton<TableCreatureSkill>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage) GSingleton<TableCreatureSkill>.instance.ReloadStringSheet(GSingleton<StringTableLoader>.instance.curLanguage);  return GSingleton<TableCreatureSkill>.instance._sheet[tableNo]; }
		/// <summary>
		/// Hands out the live dictionary rather than a copy, after the same language check, so
		/// changes made by callers affect every later lookup.
		/// </summary>
		static public Dictionary<int, TableCreatureSkillData> GetSheet() {  if(GSingleton<TableCreatureSkill>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage) GSingleton<TableCreatureSkill>.instance.ReloadStringSheet(GSingleton<StringTableLoader>.instance.curLanguage);  return GSingleton<TableCreatureSkill>.instance._sheet; }
		/// <summary>
		/// This and the following plain getters go straight to _sheet[tableNo], so a number not in
		/// the table throws KeyNotFoundException. They run no language check, and among them only
		/// GetName and GetDescription refresh strings.
		/// </summary>
		static public int GetNo(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].no ); }
		static public string GetID(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].iD ); }
		/// <summary>
		/// Reloads strings when the language changed before reading name, as GetDescription does
		/// below.
		/// </summary>
		static public string GetName( int tableNo ) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} if(GSingleton<TableCreatureSkill>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage) GSingleton<TableCreatureSkill>.instance.ReloadStringSheet(GSingleton<StringTableLoader>.instance.curLanguage);  return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].name ); }
		static public SkillCasterType GetCaster(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].caster ); }
		static public SkillPrimaryType GetPrimaryType(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].primaryType ); }
		static public SkillSecondaryType GetSecondaryType(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].secondaryType ); }
		static public ElementalType GetElemental(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].elemental ); }
		static public int GetRange(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].range ); }
		static public int GetMaxEnergy(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].maxEnergy ); }
		static public int GetMaxEnergyStackCount(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].maxEnergyStackCount ); }
		static public int GetMaxSkillLevel(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].maxSkillLevel ); }
		static public int GetDuration(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].duration ); }
		static public int GetValue(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].value ); }
		static public float GetMulti(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].multi ); }
		static public float GetRatio(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].ratio ); }
		static public int GetIncreaseValue(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].increaseValue ); }
		static public float GetIncreaseMulti(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].increaseMulti ); }
		static public float GetIncreaseRatio(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].increaseRatio ); }
		static public int GetUpgradeValue(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].upgradeValue ); }
		static public float GetUpgradeMulti(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].upgradeMulti ); }
		static public float GetUpgradeRatio(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].upgradeRatio ); }
		static public int GetChainedSkillNo(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].chainedSkillNo ); }
		static public int GetChainSkillActiveProb(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].chainSkillActiveProb ); }
		static public int GetDuelSkillEffNo(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].duelSkillEffNo ); }
		static public int GetSkillActivePoint(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].skillActivePoint ); }
		static public int GetSkillRunCount(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].skillRunCount ); }
		static public int GetMultiHitCount(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].multiHitCount ); }
		static public ActiveType GetActivePoint(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].activePoint ); }
		static public RaceType GetTargetRace(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].targetRace ); }
		static public ElementalType GetTargetElemental(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].targetElemental ); }
		static public CreatureStatType GetTargetClass(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].targetClass ); }
		static public int GetActiveCombo(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].activeCombo ); }
		static public int GetInterval(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].interval ); }
		static public float GetTargetHpRatioAbove(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].targetHpRatioAbove ); }
		static public float GetTargetHpRatioBelow(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].targetHpRatioBelow ); }
		static public GradeType GetCreatureAbilityGrade(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].creatureAbilityGrade ); }
		/// <summary>
		/// Same language check as GetName, run before reading description.
		/// </summary>
		static public string GetDescription( int tableNo ) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} if(GSingleton<TableCreatureSkill>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage) GSingleton<TableCreatureSkill>.instance.ReloadStringSheet(GSingleton<StringTableLoader>.instance.curLanguage);  return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].description ); }
		static public string GetCastingEffect(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].castingEffect ); }
		static public EffectTargetType GetActiveEffectTarget(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].activeEffectTarget ); }
		static public EffectActionType GetActiveEffectAction(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].activeEffectAction ); }
		static public float GetActiveEffectTime(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].activeEffectTime ); }
		static public float GetActiveEffectDestroyTime(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].activeEffectDestroyTime ); }
		static public EffectSprayType GetActiveEffectSpray(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].activeEffectSpray ); }
		static public string GetActiveEffect(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].activeEffect ); }
		static public EffectTargetType GetAfterEffectTarget(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].afterEffectTarget ); }
		static public float GetAfterEffectTime(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].afterEffectTime ); }
		static public float GetAfterEffectDestroyTime(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].afterEffectDestroyTime ); }
		static public string GetAfterEffect(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].afterEffect ); }
		static public string GetDurationEffect(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].durationEffect ); }
		static public string GetPreturnEffect(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].preturnEffect ); }
		static public string GetDurationIconName(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].durationIconName ); }
		static public float GetAddEffectTime(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].addEffectTime ); }
		static public string GetAddEffectName(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].addEffectName ); }
		static public string GetDeactiveEffect(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].deactiveEffect ); }
		static public string GetSound(int tableNo) { if(!GSingleton<TableCreatureSkill>.instance._sheet.ContainsKey(tableNo)) {} return( GSingleton<TableCreatureSkill>.instance._sheet[tableNo].sound ); }


		/// <summary>
		/// Replaces the localized strings of every row for the given language; None, or the
		/// language already loaded, leaves everything untouched.
		/// </summary>
		public void ReloadStringSheet(Language nation)
		{
			// None selects no localize asset, so the strings already applied stay as they are.
			if (nation == Language.None) {
				return;
			}

			// Returns early when nothing changed, which keeps the getters' per-call language check
			// cheap after the first reload.
			if (_localize == nation) {
				return;
			}

			_localize = nation;

			// Only the raw string cache is cleared. Rows in _sheet keep their old text until
			// ChangeLocalizeData is called on them, so a row missing from the new asset keeps the
			// previous language.
			_stringSheet.Clear ();
			// The enum member's name is appended to form the asset path, so each Language value
			// passed here needs a matching asset under TableDataLocalize.
			string resourcename = "TableDataLocalize/120_CreatureSkill_" + nation;
			TextAsset table = (TextAsset)ResourceLoader.LoadResource(resourcename, typeof(TextAsset));
			string[] LineSplit = table.text.Split ('\n');
			// Same line handling as the constructor: the first line is skipped, the CR is trimmed
			// and tab-less lines are ignored.
			for(int i=1; i < LineSplit.Length; i++) {
				string[] RowSplit = LineSplit[i].Split('\r');
				string[] TabSplit = RowSplit[0].Split ('\t');
				if (TabSplit.Length <= 1)
					continue;

				// Column 0 is the row number; non-numeric text makes Convert.ToInt32 throw
				// FormatException.
				int index = Convert.ToInt32(TabSplit[0]);
				List<string> row = new List<string>();
				// Copies columns 1 onward, so row[0] is the asset's second column; for example
				// "7\tA\tB" gives index 7 and the row ["A", "B"].
				for(int j = 1; j < TabSplit.Length; j++) {
					row.Add (TabSplit[j]);
				}

				// A repeated number in the localize asset throws ArgumentException here.
				_stringSheet.Add( index, row );
				// The number must also exist in the main table, otherwise this indexer throws
				// KeyNotFoundException. The same list object is stored in _stringSheet and passed
				// to the row.
				_sheet[ index ].ChangeLocalizeData(row);
			}
		}


		//set value, no multi, no ratio
		static public float GetResultByValue(int skillTableIndex)
		{
			// The int value column is returned widened to float; no base value is involved.
			return GetValue(skillTableIndex);
		}

		//set value, multi, no ratio
		static public float GetResultByMulti(int skillTableIndex, float baseValue)
		{
			// For example, baseValue 200 with multi 1.5 gives 300.
			return baseValue * GetMulti(skillTableIndex);
		}

		//set value, no multi, ratio
		static public float GetResultByRatio(int skillTableIndex, float baseValue)
		{
			// For example, baseValue 1000 with ratio 0.1 gives 100.
			return baseValue * GetRatio(skillTableIndex);
		}

		/// <summary>
		/// Same product as GetResultByRatio with maxHP as the base; for example, maxHP 2000 and
		/// ratio 0.25 give 500.
		/// </summary>
		static public float GetResultHealRatio(int skillTableIndex, float maxHP)
		{
			return maxHP * GetRatio(skillTableIndex);
		}
	}
}
