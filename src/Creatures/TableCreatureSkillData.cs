/*
 * Holds one parsed row of the creature skill table: the constructor copies 55 tab-split cells by
 * fixed position into protected fields, and read-only getters expose them. Integer and enum cells
 * go through Convert.ToInt32, float cells through Convert.ToSingle with the invariant culture, and
 * text cells are kept as they are. Among its public members only ChangeLocalizeData changes the
 * row, swapping the name and description for the current language's text after construction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

//120_CreatureSkill
namespace Creatures
{
	/// <summary>
	/// One skill row; name and description are replaced by the current language's text.
	/// The row needs at least 55 columns, in the order of the fields below.
	/// </summary>
	public class TableCreatureSkillData
	{
		/// <summary>
		/// Fields follow the column order the constructor reads, from _no at column 0 to _sound at
		/// column 54.
		/// </summary>
		protected int _no;
		protected string _iD;
		protected string _name;
		protected SkillCasterType _caster;
		protected SkillPrimaryType _primaryType;
		protected SkillSecondaryType _secondaryType;
		protected ElementalType _elemental;
		protected int _range;
		protected int _maxEnergy;
		protected int _maxEnergyStackCount;
		protected int _maxSkillLevel;
		protected int _duration;
		protected int _value;
		protected float _multi;
		protected float _ratio;
		protected int _increaseValue;
		protected float _increaseMulti;
		protected float _increaseRatio;
		protected int _upgradeValue;
		protected float _upgradeMulti;
		protected float _upgradeRatio;
		protected int _chainedSkillNo;
		protected int _chainSkillActiveProb;
		protected int _duelSkillEffNo;
		protected int _skillActivePoint;
		protected int _skillRunCount;
		protected int _multiHitCount;
		/// <summary>
		/// _activePoint holds an ActiveType read from column 27, separate from the int
		/// _skillActivePoint read from column 24.
		/// </summary>
		protected ActiveType _activePoint;
		protected RaceType _targetRace;
		protected ElementalType _targetElemental;
		protected CreatureStatType _targetClass;
		protected int _activeCombo;
		protected int _interval;
		protected float _targetHpRatioAbove;
		protected float _targetHpRatioBelow;
		protected GradeType _creatureAbilityGrade;
		protected string _description;
		/// <summary>
		/// _castingEffect and the other string fields below hold names as text; only fields typed
		/// as enums or numbers are converted.
		/// </summary>
		protected string _castingEffect;
		protected EffectTargetType _activeEffectTarget;
		protected EffectActionType _activeEffectAction;
		protected float _activeEffectTime;
		protected float _activeEffectDestroyTime;
		protected EffectSprayType _activeEffectSpray;
		protected string _activeEffect;
		protected EffectTargetType _afterEffectTarget;
		protected float _afterEffectTime;
		protected float _afterEffectDestroyTime;
		protected string _afterEffect;
		protected string _durationEffect;
		protected string _preturnEffect;
		protected string _durationIconName;
		protected float _addEffectTime;
		protected string _addEffectName;
		protected string _deactiveEffect;
		protected string _sound;

		/// <summary>
		/// Takes one row already split on tabs; nothing is trimmed, so text cells keep any stray
		/// spaces they carry.
		/// </summary>
		public TableCreatureSkillData(string[] splitData)
		{
			// Integer cells use Convert.ToInt32 with the current culture, so an empty cell throws
			// FormatException, and so does a decimal such as "1.5".
			_no = Convert.ToInt32(splitData[0]);
			_iD = splitData[1];
			_name = splitData[2];
			// Enum casts don't check the value: a number SkillCasterType doesn't define is kept,
			// and later comparisons against named members just fail to match.
			_caster = (SkillCasterType)Convert.ToInt32(splitData[3]);
			_primaryType = (SkillPrimaryType)Convert.ToInt32(splitData[4]);
			// Column 5 picks the SkillSecondaryType member by its position, so 0 reads as None.
			_secondaryType = (SkillSecondaryType)Convert.ToInt32(splitData[5]);
			_elemental = (ElementalType)Convert.ToInt32(splitData[6]);
			_range = Convert.ToInt32(splitData[7]);
			_maxEnergy = Convert.ToInt32(splitData[8]);
			_maxEnergyStackCount = Convert.ToInt32(splitData[9]);
			// Each int cell, such as column 10 for _maxSkillLevel, must fit in an Int32; a larger
			// number throws OverflowException.
			_maxSkillLevel = Convert.ToInt32(splitData[10]);
			_duration = Convert.ToInt32(splitData[11]);
			_value = Convert.ToInt32(splitData[12]);
			// Float cells are parsed with the invariant culture, so "1.5" reads as 1.5 on every
			// device, including ones whose culture writes decimals with a comma, where the current
			// culture would misread it.
			_multi = Convert.ToSingle(splitData[13], CultureInfo.InvariantCulture);
			_ratio = Convert.ToSingle(splitData[14], CultureInfo.InvariantCulture);
			_increaseValue = Convert.ToInt32(splitData[15]);
			_increaseMulti = Convert.ToSingle(splitData[16], CultureInfo.InvariantCulture);
			_increaseRatio = Convert.ToSingle(splitData[17], CultureInfo.InvariantCulture);
			_upgradeValue = Convert.ToInt32(splitData[18]);
			_upgradeMulti = Convert.ToSingle(splitData[19], CultureInfo.InvariantCulture);
			_upgradeRatio = Convert.ToSingle(splitData[20], CultureInfo.InvariantCulture);
			_chainedSkillNo = Convert.ToInt32(splitData[21]);
			_chainSkillActiveProb = Convert.ToInt32(splitData[22]);
			_duelSkillEffNo = Convert.ToInt32(splitData[23]);
			_skillActivePoint = Convert.ToInt32(splitData[24]);
			_skillRunCount = Convert.ToInt32(splitData[25]);
			_multiHitCount = Convert.ToInt32(splitData[26]);
			_activePoint = (ActiveType)Convert.ToInt32(splitData[27]);
			_targetRace = (RaceType)Convert.ToInt32(splitData[28]);
			_targetElemental = (ElementalType)Convert.ToInt32(splitData[29]);
			_targetClass = (CreatureStatType)Convert.ToInt32(splitData[30]);
			_activeCombo = Convert.ToInt32(splitData[31]);
			_interval = Convert.ToInt32(splitData[32]);
			_targetHpRatioAbove = Convert.ToSingle(splitData[33], CultureInfo.InvariantCulture);
			_targetHpRatioBelow = Convert.ToSingle(splitData[34], CultureInfo.InvariantCulture);
			_creatureAbilityGrade = (GradeType)Convert.ToInt32(splitData[35]);
			// Column 36 is the table's own description text; ChangeLocalizeData replaces it, and
			// _name from column 2, with the current language's text.
			_description = splitData[36];
			_castingEffect = splitData[37];
			_activeEffectTarget = (EffectTargetType)Convert.ToInt32(splitData[38]);
			_activeEffectAction = (EffectActionType)Convert.ToInt32(splitData[39]);
			_activeEffectTime = Convert.ToSingle(splitData[40], CultureInfo.InvariantCulture);
			_activeEffectDestroyTime = Convert.ToSingle(splitData[41], CultureInfo.InvariantCulture);
			_activeEffectSpray = (EffectSprayType)Convert.ToInt32(splitData[42]);
			// Effect, icon and sound names are stored exactly as the cells hold them, with no
			// parsing or lookup here.
			_activeEffect = splitData[43];
			_afterEffectTarget = (EffectTargetType)Convert.ToInt32(splitData[44]);
			_afterEffectTime = Convert.ToSingle(splitData[45], CultureInfo.InvariantCulture);
			_afterEffectDestroyTime = Convert.ToSingle(splitData[46], CultureInfo.InvariantCulture);
			_afterEffect = splitData[47];
			_durationEffect = splitData[48];
			_preturnEffect = splitData[49];
			_durationIconName = splitData[50];
			_addEffectTime = Convert.ToSingle(splitData[51], CultureInfo.InvariantCulture);
			_addEffectName = splitData[52];
			_deactiveEffect = splitData[53];
			// Column 54 is the last read: later cells are ignored, and a row with fewer than 55
			// cells throws IndexOutOfRangeException at the first index it lacks, before any getter
			// can be used.
			_sound = splitData[54];
		}

		/// <summary>
		/// Getters only read; besides the constructor, ChangeLocalizeData is the one method here
		/// that writes fields.
		/// </summary>
		public int no { get { return _no; } }
		public string iD { get { return _iD; } }
		public string name { get { return _name; } }
		public SkillCasterType caster { get { return _caster; } }
		public SkillPrimaryType primaryType { get { return _primaryType; } }
		public SkillSecondaryType secondaryType { get { return _secondaryType; } }
		public ElementalType elemental { get { return _elemental; } }
		public int range { get { return _range; } }
		public int maxEnergy { get { return _maxEnergy; } }
		public int maxEnergyStackCount { get { return _maxEnergyStackCount; } }
		public int maxSkillLevel { get { return _maxSkillLevel; } }
		public int duration { get { return _duration; } }
		public int value { get { return _value; } }
		/// <summary>
		/// multi and ratio are floats while value is an int; the increase and upgrade triples
		/// follow the same int, float, float pattern.
		/// </summary>
		public float multi { get { return _multi; } }
		public float ratio { get { return _ratio; } }
		public int increaseValue { get { return _increaseValue; } }
		public float increaseMulti { get { return _increaseMulti; } }
		public float increaseRatio { get { return _increaseRatio; } }
		public int upgradeValue { get { return _upgradeValue; } }
		public float upgradeMulti { get { return _upgradeMulti; } }
		public float upgradeRatio { get { return _upgradeRatio; } }
		public int chainedSkillNo { get { return _chainedSkillNo; } }
		public int chainSkillActiveProb { get { return _chainSkillActiveProb; } }
		public int duelSkillEffNo { get { return _duelSkillEffNo; } }
		public int skillActivePoint { get { return _skillActivePoint; } }
		public int skillRunCount { get { return _skillRunCount; } }
		public int multiHitCount { get { return _multiHitCount; } }
		public ActiveType activePoint { get { return _activePoint; } }
		public RaceType targetRace { get { return _targetRace; } }
		public ElementalType targetElemental { get { return _targetElemental; } }
		public CreatureStatType targetClass { get { return _targetClass; } }
		public int activeCombo { get { return _activeCombo; } }
		public int interval { get { return _interval; } }
		public float targetHpRatioAbove { get { return _targetHpRatioAbove; } }
		public float targetHpRatioBelow { get { return _targetHpRatioBelow; } }
		public GradeType creatureAbilityGrade { get { return _creatureAbilityGrade; } }
		public string description { get { return _description; } }
		public string castingEffect { get { return _castingEffect; } }
		public EffectTargetType activeEffectTarget { get { return _activeEffectTarget; } }
		public EffectActionType activeEffectAction { get { return _activeEffectAction; } }
		public float activeEffectTime { get { return _activeEffectTime; } }
		public float activeEffectDestroyTime { get { return _activeEffectDestroyTime; } }
		public EffectSprayType activeEffectSpray { get { return _activeEffectSpray; } }
		public string activeEffect { get { return _activeEffect; } }
		public EffectTargetType afterEffectTarget { get { return _afterEffectTarget; } }
		public float afterEffectTime { get { return _afterEffectTime; } }
		public float afterEffectDestroyTime { get { return _afterEffectDestroyTime; } }
		public string afterEffect { get { return _afterEffect; } }
		public string durationEffect { get { return _durationEffect; } }
		public string preturnEffect { get { return _preturnEffect; } }
		public string durationIconName { get { return _durationIconName; } }
		public float addEffectTime { get { return _addEffectTime; } }
		public string addEffectName { get { return _addEffectName; } }
		public string deactiveEffect { get { return _deactiveEffect; } }
		public string sound { get { return _sound; } }

		/// <summary>
		/// Takes the localized columns in order: name, description.
		/// </summary>
		public void ChangeLocalizeData(List<string> localizeString)
		{
			// Index 0 must be the name and index 1 the description; a list with fewer than two
			// entries throws ArgumentOutOfRangeException, and since _name is set first, a
			// one-entry list leaves the name replaced but the description unchanged.
			_name = localizeString[0];
			_description = localizeString[1];
		}
	}
}
