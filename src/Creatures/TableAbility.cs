using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

namespace Creatures
{
// ability 데이터 클래스

// ability 스태틱 테이블 로드 및 호출, 다국어 스트링 로드 추가

public class TableAbilityData
{
    #region fields

    protected int _no;                                 // 테이블 no
    protected int _iD;                                 // 테이블 id
    protected string _name;                            // 이름 (다국어 지원)
    protected AbilityStatusType _abilityStatus;        // 능력 타입 (패시브/ 액티브 종속 능력)
    protected AbilityType _ability;                    // 적용 능력 종류
    protected int _baseValue;                          // 기본 값
    protected float _baseMulti;                        // 기본 배율
    protected float _baseRatio;                        // 기본 비율
    protected int _activeCombo;                        // 콤보 능력 타입
    protected RaceType _targetRace;                    // 적용 대상 종족
    protected ElementalType _targetElemental;          // 적용 대상 속성
    protected GradeType _abilityGradeType;             // 능력 등급
    protected int _nextGradeType;                      // 사용 능력 테이블 ID

    protected EffectTargetType _activeEffectTarget;    // 발동 이펙트 타겟 타입
    protected EffectActionType _activeEffectAction;    // 발동 이펙트 액션 타입
    protected float _activeEffectTime;                 // 발동 이펙트 타겟에 도달하는 시간
    protected EffectSprayType _activeEffectSpray;      // 발동 이펙트 분사 타입
    protected string _activeEffect;                    // 발동 이펙트 ID
    protected string _preturnEffect;                   // 선턴 이펙트 ID

    protected string _durationIconName;                // 듀레이션 발동 중 아이콘 명
    protected string _representIconName;               // 능력 발동 시 아이콘 명
    protected string _description;                     // 능력 설명 (다국어 지원)

    #endregion
    #region constructor

    /// <summary>
    /// Expects at least 22 tab-separated columns in this order. A non-numeric cell makes Convert
    /// throw FormatException, and float cells are parsed with the invariant culture.
    /// </summary>
    public TableAbilityData(string[] splitData)
    {
        _no = System.Convert.ToInt32(splitData[0]);
        _iD = System.Convert.ToInt32(splitData[1]);
        _name = splitData[2];
        _abilityStatus = (AbilityStatusType)System.Convert.ToInt32(splitData[3]);
        _ability = (AbilityType)System.Convert.ToInt32(splitData[4]);
        _baseValue = System.Convert.ToInt32(splitData[5]);
        _baseMulti = System.Convert.ToSingle(splitData[6], CultureInfo.InvariantCulture);
        _baseRatio = System.Convert.ToSingle(splitData[7], CultureInfo.InvariantCulture);
        _activeCombo = System.Convert.ToInt32(splitData[8]);
        _targetRace = (RaceType)System.Convert.ToInt32(splitData[9]);
        _targetElemental = (ElementalType)System.Convert.ToInt32(splitData[10]);
        _abilityGradeType = (GradeType)System.Convert.ToInt32(splitData[11]);
        _nextGradeType = System.Convert.ToInt32(splitData[12]);
        _activeEffectTarget = (EffectTargetType)System.Convert.ToInt32(splitData[13]);
        _activeEffectAction = (EffectActionType)System.Convert.ToInt32(splitData[14]);
        _activeEffectTime = System.Convert.ToSingle(splitData[15], CultureInfo.InvariantCulture);
        _activeEffectSpray = (EffectSprayType)System.Convert.ToInt32(splitData[16]);
        _activeEffect = splitData[17];
        _preturnEffect = splitData[18];

        _durationIconName = splitData[19];
        _representIconName = splitData[20];
        _description = splitData[21];
    }
    #endregion

    #region property

    public int no
    {
        get { return _no; }
    }

    public int iD
    {
        get { return _iD; }
    }
    public string name
    {
        get { return _name; }
    }

    public AbilityStatusType abilityStatus
    {
        get { return _abilityStatus; }
    }

    public AbilityType ability
    {
        get { return _ability; }
    }
    
    public int baseValue
    {
        get { return _baseValue; }
    }

    public float baseMulti
    {
        get { return _baseMulti; }
    }

    public float baseRatio
    {
        get { return _baseRatio; }
    }

    public int activeCombo
    {
        get { return _activeCombo; }
    }

    public RaceType targetRace
    {
        get { return _targetRace; }
    }

    public ElementalType targetElemental
    {
        get { return _targetElemental; }
    }

    public GradeType abilityGradeType
    {
        get { return _abilityGradeType; }
    }

    public int nextGradeType
    {
        get { return _nextGradeType; }
    }

    public EffectTargetType activeEffectTarget
    {
        get { return _activeEffectTarget; }
    }
    
    public EffectActionType activeEffectAction
    {
        get { return _activeEffectAction; }
    }

    public float activeEffectTime
    {
        get { return _activeEffectTime; }
    }

    public EffectSprayType activeEffectSpray
    {
        get { return _activeEffectSpray; }
    }
    public string activeEffect
    {
        get { return _activeEffect; }
    }

    public string preturnEffect
    {
        get { return _preturnEffect; }
    }

    public string durationIconName
    {
        get { return _durationIconName; }
    }

    public string representIconName
    {
        get { return _representIconName; }
    }

    public string description
    {
        get { return _description; }
    }
    #endregion

    #region API

    /// <summary>
    /// Entry 0 replaces the name and entry 1 the description; fewer than two entries throws.
    /// </summary>
    public void ChangeLocalizeData(List<string> localizeString)
    {
        _name = localizeString[0];
        _description = localizeString[1];
    }

    #endregion

}

/// <summary>
/// Loads every ability row once, when the singleton is first created, and keys each row by its no
/// column, not by iD.
/// </summary>
class TableAbility : GSingleton<TableAbility>
{
    #region fields

    /// <summary>
    /// Language whose strings were last written into _sheet.
    /// </summary>
    private Language _localize; // 다국어 적용 여부
    /// <summary>
    /// Translated columns per no, cleared and rebuilt on every reload.
    /// </summary>
    private Dictionary<int, List<string>> _stringSheet = new Dictionary<int, List<string>>(); // 스트링 데이터 저장
    private Dictionary<int, TableAbilityData> _sheet = new Dictionary<int, TableAbilityData>(); // 스태틱 데이터 저장
    #endregion

    #region constructor

    /// <summary>
    /// Translations are applied only after every base row exists, because ReloadStringSheet writes
    /// into _sheet by no.
    /// </summary>
    public TableAbility()
    {
        // 테이블 로드
        TextAsset text = (TextAsset)ResourceLoader.LoadResource("TableData/162_Ability", typeof(TextAsset));

        // 첫 줄은 머리 글로 제외
        string[] splitString = text.text.Split('\n');
        // Row 0 is the header.
        for (int i = 1; i < splitString.Length; i++)
        {
            // \r 제거
            string[] line = splitString[i].Split('\r');

            // 한 파트 씩 떼어내기
            string[] splitData = line[0].Split('\t');

            // 비어 있는 줄은 하지 않기.
            if (splitData.Length <= 1)
                continue;          

            // A row with at least one tab must be complete; a short row throws
            // IndexOutOfRangeException and stops the load.
            TableAbilityData data = new TableAbilityData(splitData);

            // A duplicate no throws ArgumentException and stops the load.
            _sheet.Add(data.no, data);
        }

        // 다국어 기본 세팅 입력
        ReloadStringSheet(GSingleton<StringTableLoader>.instance.curLanguage);
    }
    #endregion

    #region property

    public Language localize
    {
        get { return _localize; }
    }

    #endregion

    #region API

    /// <summary>
    /// Number of loaded rows, excluding the header and blank lines.
    /// </summary>
    public static int GetTableCount()
    {
        return GSingleton<TableAbility>.instance._sheet.Count;
    }
    /// table 타입 조회
    public static TableAbilityData GetData(int tableNo)
    {
        // 언어가 바뀌었으면 다시 로드
        if (GSingleton<TableAbility>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage)
            GSingleton<TableAbility>.instance.ReloadStringSheet(GSingleton<StringTableLoader>.instance.curLanguage);

        // Returns the shared instance, whose name and description change in place when a later
        // reload runs.
        return GSingleton<TableAbility>.instance._sheet[tableNo];
    }
    /// <summary>
    /// This is the live dictionary, so changes made by a caller alter the table for every other
    /// caller.
    /// </summary>
    public static Dictionary<int, TableAbilityData> GetSheet()
    {
        // 언어가 바뀌었으면 다시 로드
        if (GSingleton<TableAbility>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage)
            GSingleton<TableAbility>.instance.ReloadStringSheet(GSingleton<StringTableLoader>.instance.curLanguage);

        return GSingleton<TableAbility>.instance._sheet;
    }

    /// <summary>
    /// Returns the key itself, since rows are keyed by no. This and the other getters of
    /// untranslated columns skip the language check; only GetData, GetSheet, GetName and
    /// GetDescription reload strings.
    /// </summary>
    public static int GetNo(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].no;
    }

    public static int GetID(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].iD;
    }

    public static string GetName(int tableNo)
    {
        // 언어가 바뀌었으면 다시 로드
        if (GSingleton<TableAbility>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage)
            GSingleton<TableAbility>.instance.ReloadStringSheet(GSingleton<StringTableLoader>.instance.curLanguage);

        // 없으면 키 밖으로 벗어남.
        return GSingleton<TableAbility>.instance._sheet[tableNo].name;
    }

    public static AbilityStatusType GetAbilityStatus(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].abilityStatus;
    }

    public static AbilityType GetAbility(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].ability;
    }
    
    public static int GetBaseValue(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].baseValue;
    }

    public static float GetBaseMulti(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].baseMulti;
    }

    public static float GetBaseRatio(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].baseRatio;
    }

    public static int GetActiveCombo(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].activeCombo;
    }

    public static RaceType GetTargetRace(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].targetRace;
    }

    public static ElementalType GetTargetElemental(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].targetElemental;
    }

    public static GradeType GetAbilityGradeType(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].abilityGradeType;
    }

    public static int GetNextGradeType(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].nextGradeType;
    }

    public static EffectTargetType GetActiveEffectTarget(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].activeEffectTarget;
    }

    public static EffectActionType GetActiveEffectAction(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].activeEffectAction;
    }

    public static float GetActiveEffectTime(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].activeEffectTime;
    }

    public static EffectSprayType GetActiveEffectSpray(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].activeEffectSpray;
    }

    public static string GetActiveEffect(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].activeEffect;
    }

    public static string GetPreturnEffect(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].preturnEffect;
    }


    public static string GetDurationIconName(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].durationIconName;
    }

    public static string GetRepresentIconName(int tableNo)
    {
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].representIconName;
    }

    public static string GetDescription(int tableNo)
    {
        // 언어가 바뀌었으면 다시 로드
        if (GSingleton<TableAbility>.instance.localize != GSingleton<StringTableLoader>.instance.curLanguage)
            GSingleton<TableAbility>.instance.ReloadStringSheet(GSingleton<StringTableLoader>.instance.curLanguage);
        
        // 없으면 키 밖으로 벗어남
        return GSingleton<TableAbility>.instance._sheet[tableNo].description;
    }

    /// <summary>
    /// Korean loads its own file too, which puts the base table's text back after another language.
    /// </summary>
    public void ReloadStringSheet(Language nation)
    {
        // Language.None leaves the current text and _localize untouched.
        if (nation == Language.None)
            return;

        // 촤근에 바뀐게 아니면 갱신할 필요가 없습니다.
        if (_localize == nation)
            return;

        // Recorded before loading, so the getters treat this language as current from now on.
        _localize = nation;
        // 리스트 초기화
        _stringSheet.Clear();
        
        // 테이블 로드
        string path = string.Format("TableDataLocalize/162_Ability_{0}", nation.ToString());
        // The file name is the table name with the Language member's name appended after an
        // underscore.
        TextAsset text = (TextAsset)ResourceLoader.LoadResource(path, typeof(TextAsset));

        // 첫 줄은 머리 글로 제외
        string[] splitString = text.text.Split('\n');
        // Header row skipped. Rows absent from this file keep whatever name and description they
        // already had.
        for (int i = 1; i < splitString.Length; i++)
        {
            // \r 제거
            string[] line = splitString[i].Split('\r');

            string[] splitData = line[0].Split('\t');

            if (splitData.Length <= 1)
                continue;   // 빈 줄은 건너 뛰기

            // Column 0 must match a no in the base table, or the swap below throws
            // KeyNotFoundException.
            int no = System.Convert.ToInt32(splitData[0]);

            List<string> localizeStrings = new List<string>();

            // no를 제외한 스트링 인자만 추출
            for (int k = 1; k < splitData.Length; k++)
            {
                // Column 1 becomes the name and column 2 the description; any further columns are
                // stored but not applied.
                localizeStrings.Add(splitData[k]);
            }

            // A duplicate no in the translation file throws ArgumentException.
            _stringSheet.Add(no, localizeStrings);

            // 하드 데이타 스킬 스왑
            _sheet[no].ChangeLocalizeData(localizeStrings);
        }
    }

    #endregion
}
}
