using System.Collections.Generic;

namespace Creatures
{
    /// <summary>
    /// The dungeon the player is entering or playing, and what it has dropped so far.
    /// </summary>
    public class StorageDungeon
    {
        private List<int> _currentAreaList = new List<int>();
        private List<int> _userBuffList = new List<int>();
        private List<int> _dropCreatureList = new List<int>();
        private List<int> _dropItemList = new List<int>();
        private List<EventRegion> _hotTimeEventList = new List<EventRegion>();
        private List<EventRegion> _activeEventRegionList = new List<EventRegion>();
        private List<PvPHotTimeEvent> _pvpHotTimeEventList = new List<PvPHotTimeEvent>();

        public int currentWorldNo { get; set; }
        public int currentRegionNo { get; set; }
        public int currentDungeonNo { get; set; }
        public DungeonProcessorType dungeonProcessorType { get; set; }

        /// <summary>
        /// The dungeon's areas in the order they are played.
        /// </summary>
        public List<int> currentAreaList
        {
            get { return _currentAreaList; }
            set { _currentAreaList = value; }
        }

        /// <summary>
        /// Shop numbers of the buffs bought for this battle.
        /// </summary>
        public List<int> userBuffList { get { return _userBuffList; } }

        public List<int> dropCreatureList { get { return _dropCreatureList; } }
        public List<int> dropItemList { get { return _dropItemList; } }

        /// <summary>
        /// Region hot-time events, regions with an event on, and arena hot-time events.
        /// </summary>
        public List<EventRegion> hotTimeEventList { get { return _hotTimeEventList; } }
        public List<EventRegion> activeEventRegionList { get { return _activeEventRegionList; } }
        public List<PvPHotTimeEvent> pvpHotTimeEventList { get { return _pvpHotTimeEventList; } }

        /// <summary>
        /// True when both files of a saved story dungeon are on the device.
        /// </summary>
        public bool IsHaveSaveData()
        {
            GAMEDATA_FILE process = GAMEDATA_FILE.GetInstance(GameDataType.GameSaveDataForProcess) ?? new GameSaveDataForProcess(GameDataType.GameSaveDataForProcess);
            GAMEDATA_FILE creature = GAMEDATA_FILE.GetInstance(GameDataType.GameSaveDataForCreature) ?? new GameSaveDataForCreature(GameDataType.GameSaveDataForCreature);
            return process.IsExistFile() && creature.IsExistFile();
        }
    }
}
