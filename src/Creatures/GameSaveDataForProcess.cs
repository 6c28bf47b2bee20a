/*
 * Captures the state of a dungeon run and saves it to a binary file named per account and server,
 * then restores it into GameHandler.data and StorageDungeon. The state covers the area list,
 * world, region and stage numbers, teams, gold, experience, drops, tile objects, field skill, boss
 * pattern and counters. InitializeGameProcessData takes the snapshot at battle start, and
 * UpdateGameProcessData refreshes it later. SaveData writes the snapshot fields together with
 * several values read straight from live state. LoadData reads the values back in that same order
 * and pushes them into live state, so the two methods must change together.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Creatures
{
    public class GameSaveDataForProcess : GAMEDATA_FILE
    {
        public RegionType _regionTypeSave;

        /// <summary>
        /// -1 until InitializeGameProcessData, UpdateGameProcessData or LoadData sets a region.
        /// </summary>
        public int _regionIdSave = -1;
        public int[] _areaListSave;
        public int _currentAreaOrderSave;
        /// <summary>
        /// Set only by LoadData, which then copies it into the current area order here and in
        /// GameHandler.data.
        /// </summary>
        public int _loadedAreaOrderSave = -1;

        public TeamEnum _currentTeamSave = TeamEnum.None;
        public TeamEnum _playerTeamSave = TeamEnum.None;
        public TeamEnum _enemyTeamSave = TeamEnum.None;

        public int _acquireGoldSave;
        public int _acquireExpSave;

        public List<DungeonDropData> _acquireDropDataSaveList = new List<DungeonDropData>();

        public List<TileObjectData> _dungeonObjectSaveDataList = new List<TileObjectData>();

        public FieldSkillSet _fieldSkillSet;
        public FieldSkillSet fieldSkillSet { set { _fieldSkillSet = value; } get { return _fieldSkillSet; } }

        /// <summary>
        /// Starts as string.Empty so that GetFileName builds the path on its first call.
        /// </summary>
        private string _fileName = string.Empty;


        public GameSaveDataForProcess(GameDataType dataType)
            : base(dataType)
        {
        }

        /// <summary>
        /// Same caching as the creature save, with the prefix "/dungeonsave_game_": once set, the
        /// path is not rebuilt here.
        /// </summary>
        public override string GetFileFullPath()
        {
            if (string.IsNullOrEmpty(_fileFullPath) == true)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(Application.persistentDataPath + "/dungeonsave_game_");
                sb.Append(GSingleton<AccountInfo>.instance.mySnsID);
                sb.Append("_"); sb.Append(GSingleton<AccountInfo>.instance._serverIndex);
                sb.Append(".data");
                _fileFullPath = sb.ToString();
            }
            return _fileFullPath;
        }

        protected override bool LoadData(BinaryReader binReader)
        {
            int areaListCount = binReader.ReadInt32();
            // An array that already exists is reused only when it has the saved count of entries.
            if (_areaListSave == null || _areaListSave.Length != areaListCount)
            {
                _areaListSave = new int[areaListCount];
            }

            // The live area list is resized by the same rule, so after the loop both arrays hold
            // identical values.
            if (GameHandler.data.areaList == null || GameHandler.data.areaList.Length != areaListCount)
            {
                GameHandler.data.areaList = new int[areaListCount];
            }

            for (int i = 0; i < areaListCount; i++)
            {
                // The chained assignment stores each Int32 both in the snapshot and in the live
                // array.
                GameHandler.data.areaList[i] = (_areaListSave[i] = binReader.ReadInt32());
            }

            int worldNo = binReader.ReadInt32();
            GameHandler.data._currentWorldNo = worldNo;

            int regionIndex = binReader.ReadInt32();
            _regionIdSave = regionIndex;
            // The region type is not in the stream and is looked up from the region id.
            _regionTypeSave = TableRegion.GetType(_regionIdSave);

            int stageNo = binReader.ReadInt32();
            GameHandler.data._currentDungeonNo = stageNo;

            // This needs _currentDungeonNo, so it must stay after the stage number is read.
            GameHandler.direction.skillValue._fieldSkillMarkColor = UIColor.GetUIColor(TableDungeon.GetElemental(GameHandler.data._currentDungeonNo));

            int playerTeam = binReader.ReadInt32();
            _playerTeamSave = (TeamEnum)playerTeam;

            int currentTeam = binReader.ReadInt32();
            _currentTeamSave = (TeamEnum)currentTeam;

            // The enemy team is not stored and is derived from the player team; SaveData writes
            // only the player and current teams.
            _enemyTeamSave = GameHandler.data.GetOppositeTeam(_playerTeamSave);

            int areaOrder = binReader.ReadInt32();
            // The saved area order fills both the current and the loaded order.
            _currentAreaOrderSave = _loadedAreaOrderSave = areaOrder;

            int acquireGold = binReader.ReadInt32();
            _acquireGoldSave = acquireGold;

            int acquireExp = binReader.ReadInt32();
            _acquireExpSave = acquireExp;

            _acquireDropDataSaveList.Clear();
            int acquireDropListSize = binReader.ReadInt32();
            for (int i = 0; i < acquireDropListSize; i++)
            {
                DungeonDropData data = new DungeonDropData();
                data._itemtype = (ItemType)binReader.ReadInt32();
                data._tableIndex = binReader.ReadInt32();
                _acquireDropDataSaveList.Add(data);
            }

            // The drop creature and drop item lists go straight into the StorageDungeon singleton,
            // replacing its contents, and are not kept in this object.
            GSingleton<StorageDungeon>.instance.dropCreatureList.Clear();
            int dropCreatureCount = binReader.ReadInt32();
            for (int i = 0; i < dropCreatureCount; i++)
            {
                int dropCreatureId = binReader.ReadInt32();
                GSingleton<StorageDungeon>.instance.dropCreatureList.Add(dropCreatureId);
            }

            GSingleton<StorageDungeon>.instance.dropItemList.Clear();
            int dropItemCount = binReader.ReadInt32();
            for (int i = 0; i < dropItemCount; i++)
            {
                int dropItemId = binReader.ReadInt32();
                GSingleton<StorageDungeon>.instance.dropItemList.Add(dropItemId);
            }

            GameHandler.data.npcCreateOrder = binReader.ReadInt32(); // NPC 패턴의 시작 포인트.
            

            // From here the values read so far are copied into live state. The stream is only
            // part-read at this point.
            GameHandler.data._currentRegionNo = _regionIdSave;
            GameHandler.data.regionType = _regionTypeSave;
            // The chain copies the loaded order into the snapshot's current order and into the
            // live current order.
            GameHandler.data.currentAreaOrder = _currentAreaOrderSave = _loadedAreaOrderSave;
            GameHandler.data.currentTeam = _currentTeamSave;
            GameHandler.data.playerTeam = _playerTeamSave;
            GameHandler.data.enemyTeam = _enemyTeamSave;
            GameHandler.data.acquireGold = _acquireGoldSave;
            GameHandler.data.acquireExp = _acquireExpSave;

            // The live list is cleared first, so loading replaces the run's drops rather than adding
            // to them.
            GameHandler.data.acquireDropDataList.Clear();
            for ( int i = 0; i < _acquireDropDataSaveList.Count; i++ )
            {
                GameHandler.data.acquireDropDataList.Add( _acquireDropDataSaveList[i] );
            }

            // This runs once the region, stage, area and team values are in GameHandler.data; the
            // remaining fields are read after it.
            GameHandler.dungeon.CreateDungeonBackground();




            // This flag sits right after npcCreateOrder in the stream, matching SaveData.
            bool isContinueTurn = binReader.ReadBoolean();
            GameHandler.data.isContinueGameByAllDie = isContinueTurn;

            bool bFieldExist = binReader.ReadBoolean();
            // When the flag is false, any existing _fieldSkillSet is left untouched rather than
            // cleared.
            if (bFieldExist)
            {
                if (_fieldSkillSet == null)
                {
                    _fieldSkillSet = new FieldSkillSet();
                }
                _fieldSkillSet.LoadFieldskill(binReader);
            }

            
            _dungeonObjectSaveDataList.Clear();
            int objectCount = binReader.ReadInt32();
            for (int i = 0; i < objectCount; i++)
            {
                TileObjectData objData = new TileObjectData();
                objData._tileId = binReader.ReadInt32();
                objData._objectId = binReader.ReadInt32();

                _dungeonObjectSaveDataList.Add(objData);
            }

            bool bExistBossPattern = binReader.ReadBoolean();
            // SaveData writes true only when the boss pattern has at least one entry.
            if (bExistBossPattern)
            {
                GameHandler.data.bossPattern.Load(binReader);
            }


            GameHandler.data.vipContinueCount = binReader.ReadInt32();

            GameHandler.data.starAcivementCount = binReader.ReadInt32();

            // Returns true on every path; a short stream makes BinaryReader throw instead.
            return (true);
        }

        protected override void SaveData(BinaryWriter binWriter)
        {
            // Nothing at all is written while the area snapshot is null, which is the case before
            // InitializeGameProcessData runs and after Destroy.
            if (_areaListSave == null)
            {
                return; //리셋 상태
            }

            binWriter.Write(_areaListSave.Length);
            for (int i = 0; i < _areaListSave.Length; i++)
            {
                binWriter.Write(_areaListSave[i]);
            }

            // World and dungeon numbers are taken from live state, not from snapshot fields.
            binWriter.Write(GameHandler.data._currentWorldNo);

            binWriter.Write(_regionIdSave);
            binWriter.Write(GameHandler.data._currentDungeonNo);

            // Team enums are written as Int32 and cast back on load.
            binWriter.Write((int)_playerTeamSave);
            binWriter.Write((int)_currentTeamSave);
            binWriter.Write(_currentAreaOrderSave);

            binWriter.Write(_acquireGoldSave);
            binWriter.Write(_acquireExpSave);

            binWriter.Write(_acquireDropDataSaveList.Count);
            for (int i = 0; i < _acquireDropDataSaveList.Count; i++)
            {
                binWriter.Write((int)_acquireDropDataSaveList[i]._itemtype);
                binWriter.Write(_acquireDropDataSaveList[i]._tableIndex);
            }

            // Written from the live StorageDungeon lists, matching where LoadData puts them.
            binWriter.Write(GSingleton<StorageDungeon>.instance.dropCreatureList.Count);
            for (int i = 0; i < GSingleton<StorageDungeon>.instance.dropCreatureList.Count; i++)
            {
                binWriter.Write(GSingleton<StorageDungeon>.instance.dropCreatureList[i]);
            }

            binWriter.Write(GSingleton<StorageDungeon>.instance.dropItemList.Count);
            for (int i = 0; i < GSingleton<StorageDungeon>.instance.dropItemList.Count; i++)
            {
                binWriter.Write(GSingleton<StorageDungeon>.instance.dropItemList[i]);
            }

            binWriter.Write(GameHandler.data.npcCreateOrder);
            binWriter.Write(GameHandler.data.isContinueGameByAllDie);

            // A bool flag precedes the field skill payload so that LoadData knows whether to read
            // it.
            if (_fieldSkillSet != null)
            {
                binWriter.Write(true);
                _fieldSkillSet.SaveFieldSkill(binWriter);
            }
            else
            {
                binWriter.Write(false);
            }

            binWriter.Write(_dungeonObjectSaveDataList.Count);
            foreach (TileObjectData objData in _dungeonObjectSaveDataList)
            {
                binWriter.Write(objData._tileId);
                binWriter.Write(objData._objectId);
            }

            // Unlike the field skill, the boss pattern flag depends on live data: it is true only
            // when patternDataList has entries.
            if (GameHandler.data.bossPattern.patternDataList.Count > 0)
            {
                binWriter.Write(true);
                GameHandler.data.bossPattern.Save(binWriter);
            }
            else
            {
                binWriter.Write(false);
            }

            binWriter.Write(GameHandler.data.vipContinueCount);

            binWriter.Write(GameHandler.data.starAcivementCount);
        }

        /// <summary>
        /// Nulling the area snapshot makes later SaveData calls write nothing until
        /// InitializeGameProcessData runs again. Team, gold and experience fields keep their
        /// values.
        /// </summary>
        public void Destroy()
        {
            _areaListSave = null;
            _dungeonObjectSaveDataList.Clear();
            _acquireDropDataSaveList.Clear();
            if (_fieldSkillSet != null)
            {
                _fieldSkillSet.Dispose();
                _fieldSkillSet = null;
            }
        }

        // 기본 전투 시작 시기에 저장한다.
        public void InitializeGameProcessData()
        {
            _regionIdSave = GameHandler.data._currentRegionNo;
            _regionTypeSave = GameHandler.data.regionType;
            // The array is allocated only when null, sized to the live area list, and an existing
            // array is reused.
            if (_areaListSave == null)
            {
                _areaListSave = new int[GameHandler.data.areaList.Length];
            }
            for (int i = 0; i < GameHandler.data.areaList.Length; i++)
            {
                _areaListSave[i] = GameHandler.data.areaList[i];
            }
            _currentAreaOrderSave = GameHandler.data.currentAreaOrder;
            _currentTeamSave = GameHandler.data.currentTeam;
            _playerTeamSave = GameHandler.data.playerTeam;
            _enemyTeamSave = GameHandler.data.enemyTeam;
            _acquireGoldSave = GameHandler.data.acquireGold;
            _acquireExpSave = GameHandler.data.acquireExp;

            // Drops are copied in full here, whereas UpdateGameProcessData only appends new ones.
            _acquireDropDataSaveList.Clear();
            for (int i = 0; i < GameHandler.data.acquireDropDataList.Count; i++)
            {
                _acquireDropDataSaveList.Add(GameHandler.data.acquireDropDataList[i]);
            }

            _dungeonObjectSaveDataList.Clear();
            for (int i = 0; i < GameHandler.data.dungeonObjectList.Count; i++)
            {
                TileObjectData objData = new TileObjectData();
                objData._objectId = GameHandler.data.dungeonObjectList[i].objectId;
                objData._tileId = GameHandler.data.dungeonObjectList[i].tileId;
                _dungeonObjectSaveDataList.Add(objData);
            }

            // This guarantees SaveData writes the field skill flag as true after initialization.
            if (_fieldSkillSet == null)
            {
                _fieldSkillSet = new FieldSkillSet();
            }
        }



        /// <summary>
        /// Unlike InitializeGameProcessData, this never creates the area snapshot or the field
        /// skill set. If the live area list is null, it is first filled from StorageDungeon's
        /// current area list.
        /// </summary>
        public void UpdateGameProcessData()
        {
            _regionIdSave = GameHandler.data._currentRegionNo;
            _regionTypeSave = GameHandler.data.regionType;
            if (GameHandler.data.areaList == null)
            {
                GameHandler.data.areaList = GSingleton<StorageDungeon>.instance.currentAreaList.ToArray();
            }
            if (_areaListSave != null)
            {
                for (int i = 0; i < GameHandler.data.areaList.Length; i++)
                {
                    _areaListSave[i] = GameHandler.data.areaList[i];
                }
            }
            _currentAreaOrderSave = GameHandler.data.currentAreaOrder;
            _currentTeamSave = GameHandler.data.currentTeam;
            _playerTeamSave = GameHandler.data.playerTeam;
            _enemyTeamSave = GameHandler.data.enemyTeam;
            _acquireGoldSave = GameHandler.data.acquireGold;
            _acquireExpSave = GameHandler.data.acquireExp;

            // Only drops past the saved count are appended: with 3 saved and 5 live, entries 3 and
            // 4 are added. Earlier entries are assumed unchanged.
            if (GameHandler.data.acquireDropDataList.Count > _acquireDropDataSaveList.Count)
            {
                for (int i = _acquireDropDataSaveList.Count; i < GameHandler.data.acquireDropDataList.Count; i++)
                {
                    _acquireDropDataSaveList.Add(GameHandler.data.acquireDropDataList[i]);
                }
            }

            // Tile objects are rebuilt in full from the live dungeon object list, each keeping its
            // tile id and object id.
            _dungeonObjectSaveDataList.Clear();

            for (int i = 0; i < GameHandler.data.dungeonObjectList.Count; i++)
            {
                TileObjectData objData = new TileObjectData();
                objData._objectId = GameHandler.data.dungeonObjectList[i].objectId;
                objData._tileId = GameHandler.data.dungeonObjectList[i].tileId;
                _dungeonObjectSaveDataList.Add(objData);
            }
        }

        /// <summary>
        /// Gives the general game data path for the user id and caches it in a field of its own,
        /// apart from the dungeon save path GetFileFullPath caches.
        /// </summary>
        public string GetFileName()
        {
            // Builds persistentDataPath + "/gamedata_" + user id + ".data".
            if (_fileName.Equals(string.Empty) == true)
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(Application.persistentDataPath + "/gamedata_");
                stringBuilder.Append(GSingleton<StorageUser>.instance.userId);
                stringBuilder.Append(".data");
                _fileName = stringBuilder.ToString();
            }

            return _fileName;
        }
    }
}
