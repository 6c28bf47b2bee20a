/*
 * Holds the state of one dungeon battle: team rosters, the tile map, area progress, rewards, turn
 * and wave counters, mode flags, a seeded random generator, and two save objects used by story
 * dungeons. InitDungeonData is the entry point. It resumes from save files when both exist.
 * Otherwise it reads world, region, dungeon and area numbers from StorageDungeon and branches into
 * arena, replay or single-game setup. Team queries map Blue and Red onto the player, enemy or
 * current side. The alive, moveable and skill-ready lists reuse one cached list each, which is
 * cleared on every call. Saving runs only for story dungeons outside raids, and a failed load
 * stops any later save.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;

using NorreNor;
using creatures;
using Formation = creatures.CreatureLocationCategory_Type;

namespace Creatures
{
    public class DungeonData : MonoBehaviour 
    {
        /// <summary>
        /// Only assigned and read through the dungeonProcessor property; nothing in this class
        /// calls into it.
        /// </summary>
        private DungeonProcessor _dungeonProcessor;
        /// <summary>
        /// Paired with the creature save object below: they are initialised, updated, saved, loaded
        /// and deleted together. dungeonObjectSaveDataList reads its list straight from here.
        /// </summary>
        private GameSaveDataForProcess _gameSaveDataForProcess = new GameSaveDataForProcess(GameDataType.GameSaveDataForProcess);
        /// <summary>
        /// The source of continueEnemyDataList and continuePlayerDataList, so those properties
        /// return this object's lists, not copies.
        /// </summary>
        private GameSaveDataForCreature _gmeSaveDataForCreature = new GameSaveDataForCreature(GameDataType.GameSaveDataForCreature);

        /// <summary>
        /// Set only when LoadGameData fails. Nothing here clears it, so from then on SaveGameData
        /// returns early for the rest of this component's life.
        /// </summary>
        private bool _isNotSaveGameData;
      
        /// <summary>
        /// On the fresh path these three defaults are overwritten from StorageDungeon. On the save
        /// path InitDungeonData never assigns them, and LoadGameData copies their current values
        /// back into StorageDungeon.
        /// </summary>
        public int _currentWorldNo = -1;
        public int _currentRegionNo = 200000001;
        public int _currentDungeonNo = 201000001;
        private RegionType _regionType;
        /// <summary>
        /// Area numbers in play order, indexed by _currentAreaOrder. It can stay null until
        /// InitDungeonData or GetcurrentAreaNo fills it from StorageDungeon.
        /// </summary>
        private int[] _areaList;

        /// <summary>
        /// Zero-based position in _areaList. isFirstArea, isLastArea, nextAreaNo, isLoadedArea and
        /// GetcurrentAreaNo all read it.
        /// </summary>
        private int _currentAreaOrder;

        private int _acquireGold = 0;
        private int _acquireExp = 0;

        private int _npcCreateOrder = 0; // 적이볼 몹들 생성 순서

        /// <summary>
        /// Serialized so the list can be filled in the Inspector. In test mode it is passed to
        /// CreateTestPosessionCreatures, which appends default ids to it when it is empty.
        /// </summary>
        [SerializeField]
        private List<int> _testPlayerCreatureIds = new List<int>();// 테스트를 위한 인벤 크리쳐값
       
        [SerializeField]
        private List<int> _testEnemyCreatureIds = new List<int>();// 테스트를 위한 에너미 크리쳐값

        /// <summary>
        /// The side whose turn it is. It stays None for a fresh arena game and is set only on a
        /// reconnect; several list lookups below fall back to an empty list or to Blue when it is
        /// None.
        /// </summary>
        private TeamEnum _currentTeam = TeamEnum.None;
        /// <summary>
        /// Fixed per battle by the init path: Blue for single games, taken from the arena or replay
        /// record otherwise. GetPlayerTeamList and GetEnemyTeamList both key off this field alone.
        /// </summary>
        private TeamEnum _playerTeam = TeamEnum.None;
        private TeamEnum _enemyTeam = TeamEnum.None;
        private List<DungeonDropData> _acquireDropDataList = new List<DungeonDropData>();     // 전투에서 획득한 아이템들
        /// <summary>
        /// Nothing in this class reads it; it is exposed through isPlayerAIMode.
        /// </summary>
        private bool _isPlayerAIMode;
        /// <summary>
        /// Set to true by InitSingleGameData and LoadGameData. In test mode it is overridden by the
        /// rule's NPC AI setting.
        /// </summary>
        private bool _isEnemyAIMode;
        private bool _isContinuGameByAllDie;
        private bool _isContinuGameBySaveFile;
        private bool _isFriendJoinCombat;
        private bool _isPvPReconnectGame;

        /// <summary>
        /// Once true, SaveGameData skips writing.
        /// </summary>
        private bool _isReceiveResult;
        private bool _isHappenCombat;
        private bool _isCastingSkill;

        /// <summary>
        /// Exposed as dungeonObjectList, which returns this same list.
        /// </summary>
        private List<TileObject> _tileObjects = new List<TileObject>();
        
        private List<TileObjectData> _dungeonObjectSaveDataList = new List<TileObjectData>();

        #region NPC정보

        private BossPattern _bossPattern = new BossPattern();

        /// <summary>
        /// Starts from the VIP speed table at level 0 in InitDungeonData. The arena path then
        /// replaces it with 2.
        /// </summary>
        private float _baseGameSpeed = 1f;

        private List<CreatureActivatior> _blueTeamCreatures = new List<CreatureActivatior>(); // 아군 팀
        private List<CreatureActivatior> _redTeamCreatures = new List<CreatureActivatior>();  // 적군 팀(컴퓨터)

        private CreatureActivatior _bigBoss;              // 팀이 아닌 거대보스

        private List<CreatureActivatior> _deadNpcCreatures = new List<CreatureActivatior>();    // 죽은 적군
        private List<CreatureActivatior> _dyingCreatures = new List<CreatureActivatior>();      // 죽어가는 몹들을 저장
        private List<CreatureActivatior> _reviveCreatures = new List<CreatureActivatior>();     // 소환된 애들
        private List<int> _reviveCreatureTileIds = new List<int>();                             // 소한된 타일 Id

        /// <summary>
        /// Keyed by tile id. GetTileInfo returns null for missing ids, and ReleaseAllTileInfo walks
        /// ids 0 to tileXCount*tileYCount-1, so the keys are expected in that range.
        /// </summary>
        private Dictionary<int, Tile> _tileInfos = new Dictionary<int, Tile>();
        #endregion
        /// <summary>
        /// Cached result for GetMoveableCreatureList. The same instance is cleared and refilled on
        /// each call, so a caller holding it across calls sees the newer contents.
        /// </summary>
        private List<CreatureActivatior> _moveableCreatures = new List<CreatureActivatior>();        // 이동가능한 Creature
        /// <summary>
        /// Cached result for GetUseableSkillCreatureList, reused the same way as
        /// _moveableCreatures.
        /// </summary>
        private List<CreatureActivatior> _useableSkillCreatures = new List<CreatureActivatior>();    // 스킬 시전 가능한 Creature
        /// <summary>
        /// Cached result for GetAliveCreatureList, reused the same way as _moveableCreatures.
        /// </summary>
        private List<CreatureActivatior> _aliveCreatures = new List<CreatureActivatior>();           // 생존한 팀원들

        private Stopwatch _elapsedTimeStopWatch = new Stopwatch();

        /// <summary>
        /// Also the row stride in GetBigBossTilePos: tile id plus this count is the tile one row
        /// over. With 4, tile 5 pairs with tile 9.
        /// </summary>
        public int _tileXCount = 4;         // X 타일 갯수
        public int _tileYCount = 4;         // Y 타일 갯수

        /// <summary>
        /// On an arena reconnect, InitPvPDataReconnect copies it from StorageArena.syncSerialCount.
        /// </summary>
        private int _syncCount = 0;

        private float _tileWidth = 120f;   // 타입 가로크기
        private float _tileHeight = 120f;   // 타일 세로 크기
        private float _spacing;        // 간격 

        private CombatState _combatState = CombatState.None;
        /// <summary>
        /// Plain storage; nothing in this class copies combatState into it.
        /// </summary>
        private CombatState _combatStatePrev = CombatState.None;

        /// <summary>
        /// The replay path fills it from the replay record; other paths leave it at None here.
        /// </summary>
        private ResultState _resultState = ResultState.None;

        /// <summary>
        /// Seeded from the arena seed or the replay seed. Each GetRandomByServer call consumes one
        /// draw, and InitPvPDataReconnect discards draws to catch up to the arena snapshot count.
        /// </summary>
        private NorreNor.Random _serverRandom = new NorreNor.Random();

        private int _fieldSkillLevel = 1;

        private int _acquireCp = 0;

        private int _acquireLadderScore;
        private int _currentLeagueId;

        /// <summary>
        /// Protected so subclasses can set it directly; outside code uses isReadyToStartGame.
        /// </summary>
        protected bool _isReadyToStartGame;
        
        #region Story Mode - Scenario

        private List<string> _storyDialogList = new List<string>();
        public bool isNeedToSaveScenario        { get; set; }

        #endregion

        protected float _gameProcessTime;
        protected float _continueTime;

        #region Challenge Mode

        /// <summary>
        /// Stays 1 here; changed only through challengeNo.
        /// </summary>
        private int _challengeNo = 1;
        /// <summary>
        /// InitSingleGameData recomputes it from the user's arena wave count, keeping it in the
        /// range 1 to the table's maximum.
        /// </summary>
        private int _waveCount = 1;
        private bool _isCompleteWaveCreaturPreLoad;
        private int _enemyKillCount = 0;
        private float _enemyKillPoint = 0.0f;
        /// <summary>
        /// InitSingleGameData loads it from the challenge arena limit-turn table for key 1.
        /// </summary>
        private int _carenaLimitTurnCount = 0;
        private float _challengeArenaScoreBonusRate = 0;

        #endregion

        /// <summary>
        /// Skill indexes converted from StorageDungeon.userBuffList through TableShop.GetItemIndex,
        /// with -1 results dropped. ApplyBuyingBuffSkill walks them in this order.
        /// </summary>
        private List<int> _userBuffSkillIdList = new List<int>();
        /// <summary>
        /// Set true once the purchased buffs have been applied to the blue team. When a save exists
        /// and this is still false, ApplyBuyingBuffSkillForPlayerCreature disables the icons
        /// instead of applying anything.
        /// </summary>
        private bool _isEnableBuyingUserBuff;

        /// <summary>
        /// Taken from the VIP table using the user's actual VIP level, unlike the speed lookup,
        /// which uses level 0.
        /// </summary>
        private int _vipContinueCount;

		#region ¥‰«Ô¿ß«—
		/// <summary>
		/// Starts at 3; only changed through starAcivementCount.
		/// </summary>
		private int _starAcivementCount = 3;
		private int _deadCreatureCount;
		private BigBossDivideSaveData _bigBossDivideSaveData = new BigBossDivideSaveData();
        /// <summary>
        /// InitDungeonData adds one to this or to _enemyTurnCount, depending on which side moves
        /// first.
        /// </summary>
        private int _playerTurnCount;
        private int _enemyTurnCount;
        #endregion
        
        #region ∫ªµÂ
        private bool _isOriginMultiTouchEnabled;
        #endregion

		#region «◊≈ı¿ÃΩ∫≈¨∑π¿ÃŸÁ
        /// <summary>
        /// Starts at 1. An arena reconnect copies the stored phase, but a stored 0 is kept as 1.
        /// </summary>
        private int _phaseCount = 1;
		#endregion

        #region ∫∏Ω∫
        /// <summary>
        /// Exposed read-only through dicfirstTileIndex; the dictionary itself stays mutable to
        /// callers.
        /// </summary>
        private Dictionary<int, int> _dicfirstTileIndex = new Dictionary<int, int>();
        #endregion
        
        public Dictionary<int, int> dicfirstTileIndex => _dicfirstTileIndex;

        public int npcCreateOrder
        {
            get
            {
                return _npcCreateOrder;
            }
            set
            {
                _npcCreateOrder = value;
            }
        }

        public DungeonProcessor dungeonProcessor
        {
            get
            {
                return _dungeonProcessor;
            }
            set
            {
                _dungeonProcessor = value;
            }
        }
            
        public GameSaveDataForProcess gameProcessData
        {
            get
            {
                return _gameSaveDataForProcess;
            }
        }

        public GameSaveDataForCreature creatureProcessData
        {
            get
            {
                return _gmeSaveDataForCreature;
            }
        }

        public System.Diagnostics.Stopwatch elapsedTimeStopWatch
        {
            get
            {
                return _elapsedTimeStopWatch;
            }
        }

        #region Get/Set

        public bool isCompleteWaveCreaturPreLoad
        {
            get
            {
                return _isCompleteWaveCreaturPreLoad;
            }
            set
            {
                _isCompleteWaveCreaturPreLoad = value;
            }
        }

        public int carenaLimitTurnCount
        {
            get
            {
                return _carenaLimitTurnCount;
            }
            set
            {
                _carenaLimitTurnCount = value;
            }
        }

        public float challengeArenaScoreBonusRate
        {
            get
            {
                return _challengeArenaScoreBonusRate;
            }
            set
            {
                _challengeArenaScoreBonusRate = value;
            }
        }

        public int deadCreatureCount
        {
            get
            {
                return _deadCreatureCount;
            }
            set
            {
                _deadCreatureCount = value;
            }
        }

		public int starAcivementCount
        {
            get
            {
                return _starAcivementCount;
            }
            set
            {
                _starAcivementCount = value;
            }
        }

		public BigBossDivideSaveData bigBossDivideSaveData
            {
            get
            {
                return _bigBossDivideSaveData;
            }
        }

        public int playerTurnCount
        {
            get
            {
                return _playerTurnCount;
            }
            set
            {
                _playerTurnCount = value;
            }
        }

        public int enemyTurnCount
        {
            get
            {
                return _enemyTurnCount;
            }
            set
            {
                _enemyTurnCount = value;
            }
        }

		public int phaseCount
		{
			get
			{
				return _phaseCount;
			}
			set
			{
				_phaseCount = value;
			}
		}

        public bool isPlayerAIMode
        {
            get
            {
                return _isPlayerAIMode;
            }
            set
            {
                _isPlayerAIMode = value;
            }
        }

        public bool isEnemyAIMode
        {
            get
            {
                return _isEnemyAIMode;
            }
            set
            {
                _isEnemyAIMode = value;
            }
        }

        public bool isContinueGameByAllDie
        {
            get
            {
                return _isContinuGameByAllDie;
            }
            set
            {
                _isContinuGameByAllDie = value;
            }
        }

        public bool isContinuGameBySaveFile
        {
            get
            {
                return _isContinuGameBySaveFile;
            }
            set
            {
                _isContinuGameBySaveFile = value;
            }
        }

        public bool isFriendJoinCombat
        {
            get
            {
                return _isFriendJoinCombat;
            }
            set
            {
                _isFriendJoinCombat = value;
            }
        }

        public bool isPvPReconnectGame
        {
            get
            {
                return _isPvPReconnectGame;
            }
            set
            {
                _isPvPReconnectGame = value;
            }
        }

        public bool isPReceiveResult
        {
            get
            {
                return _isReceiveResult;
            }
            set
            {
                _isReceiveResult = value;
            }
        }

        public bool isHappenCombat
        {
            get
            {
                return _isHappenCombat;
            }
            set
            {
                _isHappenCombat = value;
            }
        }

        public bool isCastingSkill
        {
            get
            {
                return _isCastingSkill;
            }
            set
            {
                _isCastingSkill = value;
            }
        }
        

        public float baseGameSpeed
        {
            get
            {
                return _baseGameSpeed;
            }
            set
            {
                _baseGameSpeed = value;
            }
        }
        public RegionType regionType
        {
            get
            {
                return _regionType;
            }
            set
            {
                _regionType = value;
            }
        }
        /// <summary>
        /// Looked up in TableDungeon on every read, so it follows _currentDungeonNo even if that
        /// changes after init.
        /// </summary>
        public int areaCount
        {
            get
            {
                return TableDungeon.GetAreaCount(_currentDungeonNo);
            }
        }

        // 다음 에이어 번호를 멜티 API 에 넘겨 줄 때 사용
        public int nextAreaNo
        {
            get
            {
                // Returns -1 once the order reaches the area count; otherwise it returns the area
                // at the current order. With 3 areas, order 2 yields _areaList[2] and order 3
                // yields -1.
                if (_currentAreaOrder >= areaCount)
                {
                    return -1;
                }

                return _areaList[_currentAreaOrder];
            }
        }

        public bool isLoadedArea
        {
            get
            {
                // True when the current order matches the order recorded in the process save data,
                // which is how a resumed game can tell the area it was saved in.
                if (_currentAreaOrder == _gameSaveDataForProcess._loadedAreaOrderSave)
                {
                    return true;
                }

                return false;
            }
        }

        public int[]  areaList
        {
            get
            {
                return _areaList;
            }
            set
            {
                _areaList = value;
            }
        }

        public NorreNor.Random serverRandom { get { return _serverRandom; } }

        public int syncCount
        {
            get
            {
                return _syncCount;
            }
            set
            {
                _syncCount = value;
            }
        }
        public bool isReadyToStartGame
        {
            get
            {
                return _isReadyToStartGame;
            }
            set
            {
                _isReadyToStartGame = value;
            }
        }

        public List<int> testPlayerCreatureIds
        {
            get
            {
                return _testPlayerCreatureIds;
            }
            set
            {
                _testPlayerCreatureIds = value;
            }
        }

        public List<int> testEnemyCreatureIds
        {
            get
            {
                return _testEnemyCreatureIds;
            }
            set
            {
                _testEnemyCreatureIds = value;
            }
        }

        /// <summary>
        /// Returns the live roster, so adding or removing entries through it changes the team
        /// directly.
        /// </summary>
        public List<CreatureActivatior> blueTeamCreatures
        {
            get
            {
                return _blueTeamCreatures;
            }
        }

        public List<CreatureActivatior> redTeamCreatures
        {
            get
            {
                return _redTeamCreatures;
            }
        }

        public CreatureActivatior bigBoss
        {
            get
            {
                return _bigBoss;
            }
            set
            {
                _bigBoss = value;
            }
        }

        public List<CreatureActivatior> deadNpcCreatures
        {
            get
            {
                return _deadNpcCreatures;
            }
        }

        public List<CreatureActivatior> dyingCreatures
        {
            get
            {
                return _dyingCreatures;
            }
        }

        public List<CreatureActivatior> reviveCreatures
        {
            get
            {
                return _reviveCreatures;
            }
        }

        public List<int> reviveCreatureTileIds
        {
            get
            {
                return _reviveCreatureTileIds;
            }
        }

        public Dictionary<int, Tile> tileInfos
        {
            get
            {
                return _tileInfos;
            }
        }

        
        public List<TileObject> dungeonObjectList
        {
            get
            {
                return _tileObjects;
            }
        }

        public List<TileObjectData> dungeonObjectSaveDataList
        {
            get
            {
                // Reads the list held by the process save object, not the
                // _dungeonObjectSaveDataList field of this class.
                return _gameSaveDataForProcess._dungeonObjectSaveDataList;
            }
        }

        public int tileXCount
        {
            get
            {
                return _tileXCount;
            }
            set
            {
                _tileXCount = value;
            }
        }

        public int tileYCount
        {
            get 
            {
                return _tileYCount;
            }
            set
            {
                _tileYCount = value;
            }
        }
        public float tileWidth
        {
            get
            {
                return _tileWidth;
            }
            set
            {
                _tileWidth = value;
            }
        }

        public float tileHeight
        {
            get
            {
                return _tileHeight;
            }
            set
            {
                _tileHeight = value;
            }
        }

        public float spacing
        {
            get
            {
                return _spacing;
            }
            set
            {
                _spacing = value;
            }
        }

        public TeamEnum currentTeam
        {
            get
            {
                return _currentTeam;
            }
            set
            {
                _currentTeam = value;
            }
        }

        public TeamEnum playerTeam
        {
            get
            {
                return _playerTeam;
            }
            set
            {
                _playerTeam = value;
            }
        }

        public TeamEnum enemyTeam
        {
            get
            {
                return _enemyTeam;
            }
            set
            {
                _enemyTeam = value;
            }
        }

        public CombatState combatState 
        {
            get
            {
                return _combatState;
            }
            set
            {
                _combatState = value;
            }
        }

        public CombatState combatStatePrev
        {
            get
            {
                return _combatStatePrev;

            }
            set
            {
                _combatStatePrev = value;
            }
        }

        public ResultState resultState
        {
            get
            {
                return _resultState;
            }
            set
            {
                _resultState = value;
            }
        }

        public BossPattern bossPattern
        {
            get
            {
                return _bossPattern;
            }
        }

        public int currentAreaOrder
        {
            get
            {
                return _currentAreaOrder;
            }
            set
            {
                _currentAreaOrder = value;
            }
        }

        public int acquireGold
        {
            get
            {
                return _acquireGold;
            }
            set
            {
                _acquireGold = value;
            }
        }

        public int acquireExp
        {
            get
            {
                return _acquireExp;
            }
            set
            {
                _acquireExp = value;
            }
        }

        public int acquireCp
        {
            get
            {
                return _acquireCp;
            }
            set
            {
                _acquireCp = value;
            }
        }

        public int ladderScore
        {
            get
            {
                return _acquireLadderScore;
            }
            set
            {
                _acquireLadderScore = value;
            }
        }

        public int currentLeagueId
        {
            get
            {
                return _currentLeagueId;
            }
            set
            {
                _currentLeagueId = value;
            }
        }
        
        public int vipContinueCount
        {
            get
            {
                return _vipContinueCount;
            }
            set
            {
                _vipContinueCount = value;
            }
        }

        public int fieldSkillLevel
        {
            get
            {
                return _fieldSkillLevel;
            }
            set
            {
                _fieldSkillLevel = value;
            }
        }

        public List<DungeonDropData> acquireDropDataList
        {
            get
            {
                return _acquireDropDataList;
            }
        }

        public List<CreatureSaveData> continueEnemyDataList
        {
            get
            {
                // The enemy list inside the creature save object; it is only populated after that
                // object has loaded or updated its data.
                return _gmeSaveDataForCreature._saveEnemyDataList;
            }
        }

        public List<CreatureSaveData> continuePlayerDataList
        {
            get
            {
                return _gmeSaveDataForCreature._savePlayerDataList;;
            }
        }

        public bool isFirstArea
        {
            get
            {
                if (_currentAreaOrder == 0)
                {
                    return true;
                }
                return false;
            }
        }

        public bool isLastArea
        {
            get
            {
                // True from the final area onward. With 3 areas it is true for orders 2, 3 and
                // beyond; with 0 areas it is true even at order 0.
                if (_currentAreaOrder >= (areaCount - 1))
                {
                    return true;
                }
                return false;
            }
        }

        public bool isOriginMultiTouchEnabled
        {
            get
            {
                return _isOriginMultiTouchEnabled;
            }
            set
            {
                _isOriginMultiTouchEnabled = value;
            }
        }

        public List<string> storyDialogList
        {
            get
            {
                return _storyDialogList;
            }
        }

        public float gameProcessTime
        {
            get
            {
                return _gameProcessTime;
            }
            set
            {
                _gameProcessTime = value;
            }
        }

        public float continueTime
        {
            get
            {
                return _continueTime;
            }
            set
            {
                _continueTime = value;
            }
        }

        public int challengeNo
        {
            get
            {
                return _challengeNo;
            }
            set
            {
                _challengeNo = value;
            }
        }

        public int waveCount
        {
            get
            {
                return _waveCount;
            }
            set
            {
                _waveCount = value;
            }
        }

        public int enemyKillCount
        {
            get
            {
                return _enemyKillCount;
            }
            set
            {
                _enemyKillCount = value;
            }
        }

        public float enemyKillPoint
        {
            get
            {
                return _enemyKillPoint;
            }
            set
            {
                _enemyKillPoint = value;
            }
        }

        public List<int> userBuffSkillIdList
        {
            get
            {
                return _userBuffSkillIdList;
            }
        }

        public bool isEnableBuyingUserBuff
        {
            get
            {
                return _isEnableBuyingUserBuff;
            }
            set
            {
                _isEnableBuyingUserBuff = value;
            }
        }
        #endregion

        private void OnDestroy()
        {
            // Only the player test list is cleared; the enemy test list is left as is.
            _testPlayerCreatureIds.Clear();
            // Each creature in both rosters is passed to Unity's Destroy before its list is
            // cleared, so nothing keeps pointing at destroyed objects.
            for (int i = 0; i < _redTeamCreatures.Count; ++i)
            {
                Destroy(_redTeamCreatures[i]);
            }
            _redTeamCreatures.Clear();

            for (int i = 0; i < _blueTeamCreatures.Count; ++i)
            {
                Destroy(_blueTeamCreatures[i]);
            }
            _blueTeamCreatures.Clear();

            // The tile dictionary is emptied, so any later GetTileInfo returns null.
            _deadNpcCreatures.Clear();
            _tileInfos.Clear();

            // Clears the boss reference held by the global GameHandler.data accessor, not the
            // _bigBoss field of this object.
            if (GameHandler.data.bigBoss != null)
            {
                GameHandler.data.bigBoss = null;
            }
        }

        public bool InitDungeonData()
        {
            // Speed comes from VIP level 0 for everyone; the arena path later replaces it with 2.
            _baseGameSpeed = TableVipBenefit.GetVipAutoSpeedRate(0);
            _vipContinueCount = TableVipBenefit.GetVipContinueCount(GSingleton<StorageUser>.instance.vipLevel);

            // The save path returns LoadGameData's result directly. It skips the team setup, the
            // buff list and the first-turn count below, so those must come from the resumed state.
            if (IsHaveSaveData())
            {
                return LoadGameData();
            }

            _currentWorldNo = GSingleton<StorageDungeon>.instance.currentWorldNo;
            _currentRegionNo = GSingleton<StorageDungeon>.instance.currentRegionNo;
            _regionType = TableRegion.GetType(_currentRegionNo);
            _currentDungeonNo = GSingleton<StorageDungeon>.instance.currentDungeonNo;
            // Copied into a new array, so later changes to StorageDungeon's list do not affect
            // this battle.
            _areaList = GSingleton<StorageDungeon>.instance.currentAreaList.ToArray();

            // The field skill marker color follows the dungeon's elemental as defined in
            // TableDungeon.
            GameHandler.direction.skillValue._fieldSkillMarkColor = UIColor.GetUIColor(TableDungeon.GetElemental(_currentDungeonNo));

            // Exactly one setup runs: arena, replay, or anything else as a single game.
            if (GSingleton<StorageDungeon>.instance.dungeonProcessorType == DungeonProcessorType.ArenaDungeon)
            {
                InitPvPData();
            }
            else if (GSingleton<StorageDungeon>.instance.dungeonProcessorType == DungeonProcessorType.ReplayDungeon)
            {
                InitReplayData();
            }
            else
            {
                InitSingleGameData();
            }

            if (GSingleton<StorageDungeon>.instance.userBuffList.Count > 0)
            {
                int skillIndex = -1;
                for (int i = 0; i < GSingleton<StorageDungeon>.instance.userBuffList.Count; ++i)
                {
                    skillIndex = TableShop.GetItemIndex(GSingleton<StorageDungeon>.instance.userBuffList[i]);

                    // Purchased items with no matching skill index (-1) are skipped, so the list
                    // can be shorter than userBuffList.
                    if (skillIndex != -1)
                    {
                        _userBuffSkillIdList.Add(skillIndex);
                    }
                }
            }
			
            // Counts the opening turn for whoever starts. In a normal single game, current and
            // player are both Blue, so playerTurnCount becomes 1. In Blitz, Red starts, so
            // enemyTurnCount becomes 1. In a fresh arena game the current team is still None, so
            // the enemy count is the one that rises.
            if (_currentTeam == _playerTeam)
            {
                _playerTurnCount++;
            }
            else
            {
                _enemyTurnCount++;
            }

            // Fresh setup reports success unconditionally; only the save path can return false.
            return true;
        }

        private void InitPvPData()
        {
            // 전투 속도 2배
            _baseGameSpeed = 2.0f;

            StorageArena arenaData = GSingleton<StorageArena>.instance;

            // The arena record decides the side; the enemy is always the other color.
            if (arenaData.isBlueTeam)
            {
                _playerTeam = TeamEnum.BlueTeam;
                _enemyTeam = TeamEnum.RedTeam;
            }
            else
            {
                _playerTeam = TeamEnum.RedTeam;
                _enemyTeam = TeamEnum.BlueTeam;
            }

            // All server-random draws in this battle follow the arena seed from this point.
            _serverRandom.SetSeed(arenaData.randomSeed);

            _currentLeagueId = GSingleton<StorageUser>.instance.leagueTableNo;

            // A duel already in BATTLE is a reconnect: the turn owner and phase are restored from
            // StorageArena, and a stored phase of 0 is raised to 1.
            if(arenaData.duelState == DuelSnapshot.State.BATTLE)
            {
                _isPvPReconnectGame = true;
                _currentTeam = GSingleton<StorageArena>.instance.currentTeam;
				_phaseCount = GSingleton<StorageArena>.instance.phaseCount;
				if(_phaseCount == 0)
				{
					_phaseCount = 1;
				}
            }
        }

        private void InitReplayData()
        {
            if(GameHandler.replay.currentReplay._isBlueTeam)
            {
                _playerTeam = TeamEnum.BlueTeam;
                _enemyTeam  = TeamEnum.RedTeam;
            }
            else
            {
                _playerTeam = TeamEnum.RedTeam;
                _enemyTeam  = TeamEnum.BlueTeam;
            }
            // Replays always start with Blue's turn, whichever side the recorded player was on.
            _currentTeam = TeamEnum.BlueTeam;

            // The outcome is known in advance from the replay record and is cast straight into
            // ResultState.
            _resultState = (ResultState)GameHandler.replay.currentReplay._resultState;

            // Using the recorded seed makes the replay's random draws come out as they did in the
            // recorded game.
            _serverRandom.SetSeed(GameHandler.replay.currentReplay._randomSeed);
        }

        private void InitSingleGameData()
        {
            _isEnemyAIMode = true;

            // 더미
            _playerTeam = TeamEnum.BlueTeam;
            _enemyTeam = TeamEnum.RedTeam;
            // Blitz areas let Red move first. GetAreaType depends on _areaList and
            // _currentAreaOrder, which InitDungeonData has already set.
            if (GetAreaType() == AreaType.Blitz)
                _currentTeam = TeamEnum.RedTeam;
            else
                _currentTeam = TeamEnum.BlueTeam;

            if (GameHandler.rule.isTestMode)
            {
                // Test creatures are created only when InitUserData returns false, and
                // CreateTestPosessionCreatures itself also stops if the inventory already holds
                // creatures.
                if (!GSingleton<StorageUser>.instance.InitUserData("Topping"))
                {
                    CreateTestPosessionCreatures(_testPlayerCreatureIds);
                }
                _isEnemyAIMode = GameHandler.rule._isNpcAIMode;
            }

            // Cycles through waves from 1 up to the maximum. With an arena wave count of 7 and a
            // table maximum of 5, 7 % 5 + 1 gives wave 3.
            _waveCount = GSingleton<StorageUser>.instance.arenaWaveCount % TableInitData.GetChallengeArenaMaxWaveCount(1) + 1;
            _carenaLimitTurnCount = TableInitData.GetChallengeArenaLimitTurn(1);
        }
        public void InitPvPDataReconnect()
        {
            // Does nothing unless the stored duel is mid-battle.
            if (GSingleton<StorageArena>.instance.duelState != DuelSnapshot.State.BATTLE) return;

            _isPvPReconnectGame = true;
            _currentTeam = GSingleton<StorageArena>.instance.currentTeam;
            Util.LOG.DebugNetwork("DunngeonData.cs> InitPvPDataReconnect() : _currentTeam = " + _currentTeam);

            // The number of draws this generator is behind the snapshot. With a snapshot count of
            // 10 and a local count of 4, six draws are taken and discarded. A zero or negative
            // difference skips the loop.
            int serialCount = GSingleton<StorageArena>.instance.duelSnapshot.random_count - _serverRandom.sync_count_;
            for(int i=0; i<serialCount; ++i)
            {
                _serverRandom.NextRand(uint.MaxValue);
            }

            // Resumes the sync counter from the stored value, so later sync numbering continues
            // from the snapshot.
            _syncCount = GSingleton<StorageArena>.instance.syncSerialCount;
        }
        public void CreateTestPosessionCreatures(List<int> testCreatureIndexes)
        {
            // Any existing inventory creature cancels test creation entirely.
            if (GSingleton<StorageUser>.instance.invenCreatures.Count > 0)
            {
                return;
            }

            Formation formation = Formation.Leader;

            // A null list is replaced by a local new list. An empty list is filled in place, so
            // the caller's list (for example _testPlayerCreatureIds) gains the four default ids.
            if (testCreatureIndexes == null || testCreatureIndexes.Count == 0)
            {
                if (testCreatureIndexes == null)
                {
                    testCreatureIndexes = new List<int>();
                }

                for (int i = 0; i < 4; ++i)
                {
                    // Four consecutive table numbers starting from this value.
                    testCreatureIndexes.Add(110000001 + i);
                }
            }

            // Formations are handed out in list order, starting at Leader and advancing one slot
            // per creature.
            formation = Formation.Leader;
            foreach (int tableNoIndex in testCreatureIndexes)
            {
                // Arguments passed as given: -1 as the first argument, the table number, 1, and
                // the TestPlayer creature type.
                CreatureData creatureData = GSingleton<StorageUser>.instance.AddCreature(-1, tableNoIndex, 1, CreatureType.TestPlayer);
                UnityEngine.Debug.LogWarning(creatureData.creatureId);
                FormationDeck.current.SetFormationDeck(creatureData, formation);
                formation += 1;
            }
        }

        public int GetcurrentAreaNo()
        {
            // Fills _areaList lazily from StorageDungeon when InitDungeonData has not run its
            // fresh path.
            if (_areaList == null)
            {
                _areaList = GSingleton<StorageDungeon>.instance.currentAreaList.ToArray();

                if (_areaList == null)
                {
                    return -1;
                }

                if (_areaList.Length <= _currentAreaOrder)
                {
                    return -1;
                }
            }
            // An order past the end of the list yields -1 rather than an index error; GetAreaType
            // maps that -1 to AreaType.None.
            if (_areaList.Length <= _currentAreaOrder)
            {
                return -1;
            }

            return _areaList[_currentAreaOrder];
        }

        // 서버 RNG 값
        public int GetRandomByServer(int min, int max)
        {
            // The bounds are cast to uint for NextRand and the result cast back to int. Each call
            // consumes one draw, so the number and order of calls decide every later value.
            int resultServerRandomValue = (int)_serverRandom.NextRand((uint)min, (uint)max);

            Util.LOG.DebugSaveLog("resultServerRandomValue = " + resultServerRandomValue);
            
            return resultServerRandomValue;
        }

        public void UpdateGainData()
        {
            // Only the gold total is sent to the dungeon UI; exp and other gains are not pushed
            // here.
            GameHandler.dungeonUI.AcquireGold(_acquireGold);
        }

        public AreaType GetAreaType()
        {
            // -1 means no current area, reported as AreaType.None; otherwise the type comes from
            // TableArea for the current area number.
            if (GetcurrentAreaNo() == -1)
            {
                return AreaType.None;
            }

            return TableArea.GetType(GetcurrentAreaNo());
        }

        public int GetTileCount()
        {
            // Tile ids are expected to run from 0 to this count minus one. With a 4 by 4 grid that
            // is 16 ids, 0 through 15.
            return _tileXCount * _tileYCount;
        }

        public Vector3 GetTilePos(int tileId)
        {
            Tile tileInfo = GetTileInfo(tileId);

            if (tileInfo != null)
                return tileInfo.transform.position;

            // An unknown tile id returns the world origin, so callers cannot tell it apart from a
            // tile that really sits at the origin.
            return new Vector3(0.0f, 0.0f, 0.0f);
        }

        public Tile GetTileInfo(int tileId)
        {
            Tile tileInfo = null;

            // A missing id returns null before TryGetValue is reached.
            if (tileInfos.ContainsKey(tileId) == false)
            {
                return null;
            }
            tileInfos.TryGetValue(tileId, out tileInfo);

            return tileInfo;
        }

        public Vector3 GetBigBossTilePos(int iFirstTileIndex)
        {
            // The boss anchor is the first tile, the tile to its right (+1) and the tile one row
            // over (+_tileXCount).
            Tile tileInfo = GetTileInfo(iFirstTileIndex);

            Tile tileInfo2 = GetTileInfo(iFirstTileIndex + 1);

            Tile tileInfo3 = GetTileInfo(iFirstTileIndex + _tileXCount);
            
            // If any of the three tiles is missing, the result is the zero vector rather than a
            // partial position.
            if (null == tileInfo || null == tileInfo2 || null == tileInfo3)
                return Vector3.zero;

            // x is the midpoint between the first and right tiles, y the midpoint between the
            // first and row tiles, and z is the first tile's. With tiles at (0,0), (120,·) and
            // (·,-120), the result is (60,-60,0).
            return new Vector3(0.0f, 0.0f, 0.0f)
            {
                x = tileInfo.transform.position.x + (tileInfo2.transform.position.x - tileInfo.transform.position.x) *0.5f,
                y = tileInfo.transform.position.y + (tileInfo3.transform.position.y - tileInfo.transform.position.y) * 0.5f,
                z = tileInfo.transform.position.z
            };
        }

        public CreatureActivatior GetCreature(Formation formation, TeamEnum teamSide)
        {
            // Blue searches the blue roster; every other value, including None, searches red. The
            // first creature with a matching formation is returned.
            if (teamSide == TeamEnum.BlueTeam)
            {
                foreach (CreatureActivatior creatureActivatior in _blueTeamCreatures)
                {
                    if (formation == creatureActivatior.GetCreatureGameData().formation)
                    {
                        return creatureActivatior;
                    }
                }
            }
            else
            {
                foreach (CreatureActivatior creatureActivatior in _redTeamCreatures)
                {
                    if (formation == creatureActivatior.GetCreatureGameData().formation)
                    {
                        return creatureActivatior;
                    }
                }
            }
            return null;
        }

        public CreatureSkill GetPlayerCreatureSkill(Formation formation)
        {
            List<CreatureActivatior> playerList = null;

            // When the player team is None, the red roster is searched.
            if (_playerTeam == TeamEnum.BlueTeam)
            {
                playerList = _blueTeamCreatures;
            }
            else
            {
                playerList = _redTeamCreatures;
            }
            foreach (CreatureActivatior creatureActivatior in playerList)
            {
                if (formation == creatureActivatior.GetCreatureGameData().formation)
                {
                    return creatureActivatior.GetCreatureskill();
                }
            }
            return null;
        }

        
        public List<CreatureActivatior> GetCurrentTeamList()
        {
            // Only Red maps to the red roster; Blue and None both map to the blue roster.
            // GetTeamList returns an empty list for None instead.
            if (_currentTeam == TeamEnum.RedTeam)
            {
                return _redTeamCreatures;
            }
            else
            {
                return _blueTeamCreatures;
            }
        }

        public CreatureActivatior GetCurrentCreature(Formation formation)
        {
            List<CreatureActivatior> teamList = GetCurrentTeamList();

            // Returns the first current-team creature in the slot, or null if the slot is empty.
            foreach (CreatureActivatior creatureActivatior in teamList)
            {
                if (creatureActivatior.GetCreatureGameData().formation == formation)
                {
                    return creatureActivatior;
                }
            }

            return null;
        }

        public List<CreatureActivatior> GetTeamList(TeamEnum teamSide)
        {
            if (teamSide == TeamEnum.RedTeam)
            {
                return _redTeamCreatures;
            }
            else if (teamSide == TeamEnum.BlueTeam)
            {
                return _blueTeamCreatures;
            }
            else
            {
                // A new empty list is returned for None, so adding to it changes no roster.
                return new List<CreatureActivatior>();
            }
        }

        // 플레이어 Creature
        public List<CreatureActivatior> GetPlayerTeamList()
        {
            // Depends only on _playerTeam; a None player team gives a fresh empty list.
            if (_playerTeam == TeamEnum.RedTeam)
            {
                return _redTeamCreatures;
            }
            else if (_playerTeam == TeamEnum.BlueTeam)
            {
                return _blueTeamCreatures;
            }
            else
            {
                return new List<CreatureActivatior>();
            }
        }

        // 적 Creature
        public List<CreatureActivatior> GetEnemyTeamList()
        {
            // The enemy roster is derived from _playerTeam, not from _enemyTeam, so the two fields
            // must agree.
            if (_playerTeam == TeamEnum.BlueTeam)
            {
                return _redTeamCreatures;
            }
            else if (_playerTeam == TeamEnum.RedTeam)
            {
                return _blueTeamCreatures;
            }
            else
            {
                return new List<CreatureActivatior>();
            }
        }
        
        public List<CreatureActivatior> GetCurrentOppositeTeamList()
        {
            // The side not moving right now; it is empty while the current team is None.
            if (_currentTeam == TeamEnum.BlueTeam)
            {
                return _redTeamCreatures;
            }
            else if (_currentTeam == TeamEnum.RedTeam)
            {
                return _blueTeamCreatures;
            }
            else
            {
                return new List<CreatureActivatior>();
            }
        }

        public TeamEnum GetCurrentOppositeTeam()
        {
            if (_currentTeam == TeamEnum.BlueTeam)
            {
                return TeamEnum.RedTeam;
            }
            else if (_currentTeam == TeamEnum.RedTeam)
            {
                return TeamEnum.BlueTeam;
            }

            // None or any other value maps to None.
            return TeamEnum.None;
        }

        public TeamEnum GetOppositeTeam(TeamEnum teamSide)
        {
            if (teamSide == TeamEnum.BlueTeam)
            {
                return TeamEnum.RedTeam;
            }

            if (teamSide == TeamEnum.RedTeam)
            {
                return TeamEnum.BlueTeam;
            }

            return TeamEnum.None;
        }

        public TeamEnum GetOppositeTeam(CreatureActivatior creatureAction)
        {
            // Reads the creature's own team side, so the result does not depend on this object's
            // team fields.
            if (creatureAction.GetCreatureGameData().teamSide == TeamEnum.BlueTeam)
            {
                return TeamEnum.RedTeam;
            }

            if (creatureAction.GetCreatureGameData().teamSide == TeamEnum.RedTeam)
            {
                return TeamEnum.BlueTeam;
            }

            return TeamEnum.None;
        }

        public List<CreatureActivatior> GetAliveCreatureList(TeamEnum teamSide)
        {
            _aliveCreatures.Clear();

            List<CreatureActivatior> teamLists = null;

            // Blue uses the blue roster; any other value, including None, uses red.
            if (teamSide == TeamEnum.BlueTeam)
            {
                teamLists = _blueTeamCreatures;
            }
            else
            {
                teamLists = _redTeamCreatures;
            }

            for (int i = 0; i < teamLists.Count; ++i)
            {
                // Only exactly 0 HP counts as dead here.
                if (teamLists[i].GetCreatureHp() == 0)   continue;
                _aliveCreatures.Add(teamLists[i]);
            }
            
            return _aliveCreatures;
        }

        public List<CreatureActivatior> GetMoveableCreatureList(TeamEnum teamSide)
        {
            _moveableCreatures.Clear();

            if (teamSide == TeamEnum.BlueTeam)
            {
                for (int i = 0; i < _blueTeamCreatures.Count; ++i)
                {
                    // The blue branch has no HP check and relies on IsMoveableSituation alone. The
                    // red branch tests HP first.
                    if (_blueTeamCreatures[i].IsMoveableSituation() == false) continue;

                    // Blue creatures that are opposite-elemental or under MovePenalty are dropped
                    // when they have no reachable tile. Because of short-circuiting,
                    // FindMoveableTiles runs only for creatures that meet one of those two
                    // conditions.
                    if ((_blueTeamCreatures[i].GetCreatureGameData().isOppositeElemental || 
                         _blueTeamCreatures[i].situation == Situation.MovePenalty) &&
                         _blueTeamCreatures[i].FindMoveableTiles() == 0)
                    {
                        continue;
                    }
                        

                    _moveableCreatures.Add(_blueTeamCreatures[i]);
                }
            }
            else
            {
                for (int i = 0; i < _redTeamCreatures.Count; ++i)
                {
                    if (_redTeamCreatures[i].GetCreatureHp() == 0) continue;
                    if (_redTeamCreatures[i].IsMoveableSituation() == false) continue;
                    
                    _moveableCreatures.Add(_redTeamCreatures[i]);
                }
            }

            return _moveableCreatures;
        }

        public List<CreatureActivatior> GetUseableSkillCreatureList(TeamEnum teamSide)
        {
            _useableSkillCreatures.Clear();

            if (teamSide == TeamEnum.BlueTeam)
            {
                for (int i = 0; i < _blueTeamCreatures.Count; ++i)
                {
                    // A creature must have HP and IsUsableSkillSituation must allow it; the same
                    // test applies to both sides.
                    if (_blueTeamCreatures[i].GetCreatureHp() == 0) continue;
                    if (_blueTeamCreatures[i].IsUsableSkillSituation() == false) continue;

                    _useableSkillCreatures.Add(_blueTeamCreatures[i]);
                }
            }
            else
            {
                for (int i = 0; i < _redTeamCreatures.Count; ++i)
                {
                    if (_redTeamCreatures[i].GetCreatureHp() == 0) continue;
                    if (_redTeamCreatures[i].IsUsableSkillSituation() == false) continue;

                    _useableSkillCreatures.Add(_redTeamCreatures[i]);
                }
            }

            return _useableSkillCreatures;
        }

        public Formation GetEmptyFormation(TeamEnum teamSide)
        {
            List<CreatureActivatior> targetTeamList = GetTeamList(teamSide);

            // A roster whose count equals Formation.Max's integer value is treated as full and
            // yields None.
            if (targetTeamList.Count == (int)Formation.Max)
            {
                return Formation.None;
            }

            bool isEmptyFormation = true;
            Formation emptyFormation = Formation.None;
            // Scans slots upward from Leader and returns the first one no member holds. With
            // members in Leader and Leader+2, the result is Leader+1. If every slot is taken, None
            // is returned even when the count is below Max.
            for (Formation i = Formation.Leader; i < Formation.Max; ++i )
            {
                isEmptyFormation = true;
                for (int j = 0; j < targetTeamList.Count; ++j )
                {
                    if (targetTeamList[j].GetCreatureGameData().formation == i)
                    {
                        isEmptyFormation = false;
                    }
                }

                if (isEmptyFormation)
                {
                    emptyFormation = i;
                    break;
                }
            }

            return emptyFormation;
        }

        public void SetTileInfo(int tileId, TileAttr tileAttr, CreatureActivatior creature)
        {
            // Looks the tile up through the global GameHandler.data accessor rather than this
            // instance; an unknown id leaves everything unchanged.
            Tile tileInfo = GameHandler.data.GetTileInfo(tileId);

            if (null == tileInfo)
                return;

            tileInfo._attribute = tileAttr;
            tileInfo._linkedCreature = creature;
        }

        public void ReleaseAllTileInfo()
        {
            int tileCount = GameHandler.data.GetTileCount();

            // Resets ids 0 to tileXCount*tileYCount-1 to Empty with no linked creature. Dictionary
            // entries outside that range are not touched.
            for (int i = 0; i < tileCount; ++i)
            {
                SetTileInfo(i, TileAttr.Empty, null);
            }
        }
        
        public void ApplyBuyingBuffSkillForPlayerCreature()
        {
            // Raids and battlefields never receive purchased buffs or their icons.
            if (GameHandler.data.regionType == RegionType.Raid || GameHandler.data.regionType == RegionType.BattleField)
                return;

            if (_userBuffSkillIdList.Count == 0)
                return;

            GameHandler.dungeonUI.SetUserBuffIcon(_userBuffSkillIdList);

            // When resuming from a save and the buffs were not applied, the icons are shown
            // disabled and the creatures get nothing.
            if ( this.IsHaveSaveData() == true && _isEnableBuyingUserBuff == false)
            {
                GameHandler.dungeonUI.DisableUserBuffIcon(_userBuffSkillIdList);
                return;
            }

            // Only blue creatures are passed to ApplyBuyingBuffSkill, which then sorts each buff
            // by side.
            for (int i = 0; i < _blueTeamCreatures.Count; ++i)
            {
                ApplyBuyingBuffSkill(_blueTeamCreatures[i]);
            }

            // Recording success lets a later resumed game apply the buffs again.
            _isEnableBuyingUserBuff = true;
        }

        public void ApplyBuyingBuffSkill(CreatureActivatior target)
        {
            for (int i = 0; i < _userBuffSkillIdList.Count; ++i)
            {
                // ReduceLvValue buffs land only on red targets, and all other buff types only on
                // blue targets; a target on the other side is skipped for that entry. The source
                // argument is passed as null.
                switch (TableCreatureSkill.GetSecondaryType(_userBuffSkillIdList[i]))
                {
                    case SkillSecondaryType.ReduceLvValue:
                        {
                            if (target.GetCreatureGameData().teamSide == TeamEnum.RedTeam)
                            {
                                GameHandler.skill.AddBuffSkillValue(null, target, _userBuffSkillIdList[i]);
                            }
                        }
                        break;

                    default:
                        {
                            if (target.GetCreatureGameData().teamSide == TeamEnum.BlueTeam)
                            {
                                GameHandler.skill.AddBuffSkillValue(null, target, _userBuffSkillIdList[i]);
                            }
                        }
                        break;
                }
            }
        }

        public void InitializeSaveCashingData()
        {
            // Cached save data exists only for story dungeons outside raids; other modes return
            // before the save objects are touched.
            if (GSingleton<StorageDungeon>.instance.dungeonProcessorType != DungeonProcessorType.StoryDungeon)
            {
                return;
            }

            if (_regionType == RegionType.Raid)
            {
                return;
            }

            _gameSaveDataForProcess.InitializeGameProcessData();
            _gmeSaveDataForCreature.InitializeCreatureSaveData();
        }

        public void UpdateSaveCashingData()
        {
            if (GSingleton<StorageDungeon>.instance.dungeonProcessorType != DungeonProcessorType.StoryDungeon)
            {
                return;
            }

            if (_regionType == RegionType.Raid)
            {
                return;
            }

            // The process data is updated before the creature data, matching the order used by the
            // initialise and save methods.
            _gameSaveDataForProcess.UpdateGameProcessData();
            _gmeSaveDataForCreature.UpdateCreatureSaveData();
        }

        public void SaveGameData()
        {
            // Each guard cancels the write: not a story dungeon, after a failed load, in a raid,
            // in the Result state, after a give-up was sent, or once the result has been received.
            if (GSingleton<StorageDungeon>.instance.dungeonProcessorType != DungeonProcessorType.StoryDungeon)
            {
                return;
            }

            if (_isNotSaveGameData)
            {
                return;
            }

            if (_regionType == RegionType.Raid)
            {
                return;
            }

            if (_combatState == CombatState.Result)
            {
                return;
            }

            if (GameHandler.dungeonUI.isSendGiveUp)
            {
                return;
            }

            if (_isReceiveResult)
            {
                return;
            }

            // Both files are written, process first, with no check between the two calls.
            _gameSaveDataForProcess.SaveFile();
            _gmeSaveDataForCreature.SaveFile();
        }

        public bool LoadGameData()
        {
            // A resumed game always runs the enemy side under AI, whatever the saved mode was.
            _isEnemyAIMode = true;

            bool isSaveFile = true;
            // A failed process load deletes the process file and, in the else branch below, the
            // creature file as well, so no half save is left behind.
            if (_gameSaveDataForProcess.LoadFile() != GameDataError.LoadSuccess)
            {
                _gameSaveDataForProcess.DeleteFile();
                isSaveFile = false;
            }
            
            if (isSaveFile)
            {
                // If only the creature file fails, just that file is deleted. IsHaveSaveData then
                // reports false, because it needs both files.
                if (_gmeSaveDataForCreature.LoadFile() != GameDataError.LoadSuccess)
                {
                    _gmeSaveDataForCreature.DeleteFile();
                    isSaveFile = false;
                }
            }
            else
            {
                _gmeSaveDataForCreature.DeleteFile();
            }

            if (isSaveFile)
            {
                // Pushes this object's world, region and dungeon numbers back into StorageDungeon
                // so other systems see the resumed dungeon.
                GSingleton<StorageDungeon>.instance.currentWorldNo = _currentWorldNo;
                GSingleton<StorageDungeon>.instance.currentRegionNo = _currentRegionNo;
                GSingleton<StorageDungeon>.instance.currentDungeonNo = _currentDungeonNo;
            }

            if (isSaveFile == false)
            {
                // After a failed load, SaveGameData stays disabled for the rest of this battle.
                _isNotSaveGameData =  true;
            }
            return isSaveFile;
        }

        public void DeleteSaveData()
        {
            // Removes both files, so IsHaveSaveData returns false afterwards.
            _gameSaveDataForProcess.DeleteFile();
            _gmeSaveDataForCreature.DeleteFile();
        }

        public bool IsHaveSaveData()
        {
            // Both files must exist; a lone process or creature file does not count as a save.
            if (_gameSaveDataForProcess.IsExistFile() && _gmeSaveDataForCreature.IsExistFile())
            {
                return true;
            }

            return false;
        }

        public int GetStartDungeonNo(int regionNo)
        {
            // A direct pass-through to the region table, independent of this object's state.
            return TableRegion.GetStartDungeonNo(regionNo);
        }
        public int GetDungeonCount(int regionNo)
        {
            return TableRegion.GetDungeonCount(regionNo);
        }
    }
}
