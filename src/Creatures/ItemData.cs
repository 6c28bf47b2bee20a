/*
 * Keeps one creature item's state: ids, level, exp, plus values and lock. It also holds an
 * ItemBasicOption built from table index, level and plus level, and an optional AbilityData.
 * Grade, type, rarity and name are read from the item tables through _tableIndex on each access
 * instead of being stored. Every constructor goes through InitializeItem, which UpdateItemData and
 * Clone also use to rebuild the option objects from the current fields. PostCalculateUpgrade turns
 * gained exp into levels by the table, and SwapItemData turns the state back into a
 * creatures.Item.
 */
using UnityEngine;

namespace Creatures
{
    public class ItemData : DataStructBase
    {
        /// <summary>
        /// This stays -1 until the item is initialized. Every table lookup in the properties uses
        /// _tableIndex.
        /// </summary>
        private int _itemId = -1;
        private int _tableIndex = -1;
        private int _level = 1;
        private int _curLevelExp = 0;
        private bool _isLock = false;
        private int _plusLevel = 0;
        private int _plusBonusRate = 0;

        private ItemBasicOption _itemBasicOption = null;
        private AbilityData _abilityData = null;

        /// <summary>
        /// The option objects stay null until InitializeItem runs.
        /// </summary>
        public ItemData()
        {
        }

        public ItemData(int itemId, int tableIndex, int level, int exp, int abilityIndex, int plusLevel, int plusBonusRate, bool isLock = false)
        {
            InitializeItem(itemId, tableIndex, level, exp, abilityIndex, plusLevel, plusBonusRate, isLock);
        }

        public ItemData(creatures.Item data)
        {
            InitializeItem(data.item_id, data.item_data_id, data.level, data.exp, data.option_data_id, data.plus_level, data.plus_bonus_rate, data.item_lock);
        }

        public int itemId { get { return _itemId; } set { _itemId = value; } }
        public int tableIndex { get { return _tableIndex; } set { _tableIndex = value; } }
        public int level { get { return _level; } set { _level = value; } }
        public int curLevelExp { get{ return _curLevelExp; } set { _curLevelExp = value; }}
        public bool isLock { get { return _isLock; } set { _isLock = value; } }
        public int plusLevel { get { return _plusLevel; } set { _plusLevel = value; } }
        public int plusBonusRate { get { return _plusBonusRate; } set { _plusBonusRate = value; } }

        /// <summary>
        /// 아이템 등급 색이 적용된 이름
        /// </summary>
        public string ItemName { get {return Util.GameContents.GetItemGradeColorName(_tableIndex); } }
        public CreatureItemType type { get { return TableCreatureItem.GetItemType(_tableIndex); } }
        public ItemBasicOption ItemBasicOptioin { get { return _itemBasicOption; } }
        public AbilityData       abilityData   { get { return _abilityData; } }
        public CreatureItemGrade itemGrade { get { return TableCreatureItem.GetItemGradeType(_tableIndex); } }
        /// <summary> 아이템 레어도 </summary>
        public int itemRarity { get { return TableCreatureItem.GetItemRarity(_tableIndex); }}
        /// <summary> 무게 타입 </summary>
        public CreatureStatType itemJobType { get {return TableCreatureItem.GetItemRestrictType(_tableIndex); } }

        public void InitializeItem(int itemId, int tableIndex, int level, int exp,
                                   int abilityIndex, int plusLevel, int plusBonusRate, bool isLock)
        {
            _itemId = itemId;
            _tableIndex = tableIndex;
            _level = level;
            _curLevelExp = exp;
            _plusLevel = plusLevel;
            _plusBonusRate = plusBonusRate;
            _isLock = isLock;

            // Existing option objects are refreshed in place rather than replaced, so the
            // references returned by ItemBasicOptioin and abilityData keep pointing at the current
            // state.
            if (_itemBasicOption == null)
            {
                _itemBasicOption = new ItemBasicOption(tableIndex, level, plusLevel);
            }
            else
            {
                _itemBasicOption.Refresh(tableIndex, level, plusLevel);
            }

            // An index of zero or less creates no ability. It also leaves any existing AbilityData
            // unchanged.
            if (abilityIndex > 0)
            {
                if (_abilityData == null)
                {
                    _abilityData = new AbilityData(abilityIndex);
                }
                else
                {
                    _abilityData.Refresh(abilityIndex);
                }
            }
        }

        public void UpdateItemData()
        {
            // Stays -1 when there is no ability, so InitializeItem creates none.
            int abilityIndex = -1;

            if(_abilityData != null)
            {
                abilityIndex = _abilityData.abilityTableIndex;
            }

            InitializeItem( _itemId, _tableIndex, _level, _curLevelExp, abilityIndex, _plusLevel, _plusBonusRate ,_isLock);
        }

        /// <summary>
        /// Sets the item back to level 1 with no exp, plus level, bonus or lock under the new table
        /// index, and returns the same instance. The option objects stay as they are until
        /// InitializeItem or UpdateItemData runs.
        /// </summary>
        public ItemData ChangeItem(int tableIndex, int optionIndex)
        {
            _tableIndex =   tableIndex;
            _level      =   1;
            _curLevelExp =  0;
            _plusLevel   =  0;
            _plusBonusRate =0;
            _isLock      =  false;
            return this;
        }

        // 레벨업하는 함수 (최종 레벨은 outLevel, 남은 경험치를 리턴)
        // 매 레벨 업마다 테이블을 읽어서 레벨업을 한다
        public int PostCalculateUpgrade(ref int outlevel, int curLevelExp, int gainExp)
        {
            // Zero or negative gain leaves the current exp as it is.
            if (gainExp <= 0)
                return curLevelExp;

            // From here gainExp holds the whole exp pool. Example: max level 10, start level 3,
            // current exp 10, gain 50, table exp 40 at level 3 and 30 at level 4. The pool is 60;
            // 60 >= 40 leaves 20 at level 4, then 20 < 30 stops the loop, so outlevel is 4 and 20
            // is returned.
            gainExp += curLevelExp;

            int maxLevel = TableCreatureItem.GetItemMaxLevel(_tableIndex);

            // This tests _level, not outlevel. An item already at or above max is clamped to max,
            // and its exp is dropped by returning 0.
            if( _level >= maxLevel)
            {
                outlevel = maxLevel;
                return 0;
            }
            // 레벨을 늘려나갈 for문
            for (int i = outlevel; i < maxLevel + 1; ++i)
            {
                // i 레벨에서 i+1로 올라가는데 필요한 경험치를 구한다
                int nextLevelExp = TableCreatureItem.GetExpFromExpTable(_tableIndex, i);
                // i 레벨에서 i+1레벨로 올라가는데 필요한 경험치가 보유한 경험치 (기존 경험치 + 획득 경험치보다 크면 중지
                if (gainExp < nextLevelExp)
                    break;
                // 필요한 경험치가 보유경험치(기존 경험치+획득 경험치)보다 작거나 같다면 레벨업 가능! 보유경험치에서 필요 경험치를 차감시킨다.
                gainExp -= nextLevelExp;
                // The loop also runs for i == maxLevel, so one step can go past max. The check
                // below clamps the level back to max, and the exp spent on that step stays
                // subtracted from what is returned.
                ++outlevel;
                // 최대  레벨 도달시 종료
                if (outlevel > maxLevel)
                {
                    outlevel = maxLevel;
                    break;
                }
            }

            return gainExp;
        }

        /// <summary>
        /// _level is passed by reference, so the level is updated in place and the leftover exp
        /// becomes the current exp. Returns the new level.
        /// </summary>
        public int Upgrade(int gainExp)
        {
            _curLevelExp = PostCalculateUpgrade(ref _level, _curLevelExp, gainExp);
            return _level;
        }

        /// <summary>
        /// Works like ChangeItem: the evolved item keeps its itemId but starts again at level 1.
        /// </summary>
        public ItemData Evolution(int evolutionTableIndex, int evolutionOptionIndex)
        {
            return ChangeItem(evolutionTableIndex, evolutionOptionIndex);
        }

        /// <summary>
        /// 대전에 사용할 복사 아이템을 만들어준다.
        /// 강화,유도 수치를 모두 사용한다.
        /// </summary>
        public ItemData Clone()
        {
            int abilityIndex = -1;
            if (_abilityData != null)
            {
                abilityIndex = _abilityData.abilityTableIndex;
            }
            // The copy is built through the full constructor, so it gets its own ItemBasicOption
            // and AbilityData instead of sharing this item's.
            ItemData newItemData = new ItemData(_itemId, _tableIndex, _level, _curLevelExp,
                                                    abilityIndex,_plusLevel, _plusBonusRate ,_isLock);
            return newItemData;                                        
        }

        public creatures.Item SwapItemData()
        {
            creatures.Item data = new creatures.Item();
            data.item_data_id = _tableIndex;
            data.item_id = _itemId;
            data.item_lock = _isLock;
            data.level = _level;
            data.plus_level = _plusLevel;
            data.plus_bonus_rate = _plusBonusRate;

            // Set to 0 when there is no ability. When this data comes back, InitializeItem treats
            // any index of 0 or less as no ability.
            if (_abilityData != null)
                data.option_data_id = _abilityData.abilityTableIndex;
            else
                data.option_data_id = 0;

            return data;
        }
    }
}
