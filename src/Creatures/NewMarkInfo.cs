/*
 * Singleton registry of NewMarkData per category, creating each entry the first time its category
 * is set. AddNewMark picks a new entry's MARK_TYPE by category, and for DISABLE_BY_OPEN entries
 * the new mark follows the event flag. Save and Load pass persistence to a NewMarkInfoGameData,
 * whose load calls back into AddNewMarkByFileLoad for each stored category.
 */
using System.Collections.Generic;

namespace Creatures
{
    public class NewMarkInfo : GSingleton<NewMarkInfo> 
    {
        private Dictionary<NM_CATEGORY, NewMarkData> _dicNewMarkData = new Dictionary<NM_CATEGORY, NewMarkData>();
        /// <summary>
        /// Returns the live dictionary, not a copy. NewMarkInfoGameData enumerates it when saving.
        /// </summary>
        public Dictionary<NM_CATEGORY, NewMarkData> dicNewMarkData { get { return _dicNewMarkData; } }

        /// <summary>
        /// Created along with this singleton. Its constructor also registers it in the
        /// GAMEDATA_FILE instance map.
        /// </summary>
        private NewMarkInfoGameData _newMarkInfoGameData = new NewMarkInfoGameData();

        /// <summary>
        /// 해당 카테고리의 메뉴들이 사용가능한지 체크 (애니메이션이 진행중인지, 튜토리얼이 진행중인지, 패킷을 받았는지 아닌지 종합적으로 체크)
        /// </summary>
        public bool IsEnableEvent(NM_CATEGORY category)
        {
            // A category that was never set reports false for both checks.
            NewMarkData data = GetNewMarkData(category);
            if (null == data)
                return false;

            return data.IsEnableEvent();
        }
        
        /// <summary>
        /// 해당 카테고리에 NewMark가 새로 생겼는지 체크
        /// </summary>
        public bool IsShowNewMark(NM_CATEGORY category)
        {
            NewMarkData data = GetNewMarkData(category);
            if (null == data)
                return false;
            
            return data.IsShowNewMark();
        }

        public void SetActiveEvent(NM_CATEGORY category, bool isEnableEvent)
        {
            NewMarkData newMarkData = GetNewMarkData(category);
            if (newMarkData != null)
            {
                newMarkData.SetEnableEvent(isEnableEvent);
                // For DISABLE_BY_OPEN types the new mark shows exactly while events are enabled,
                // so opening the category turns both on and closing it turns both off.
                if (newMarkData.markType == MARK_TYPE.DISABLE_BY_OPEN)
                    newMarkData.SetEnableNewMark(isEnableEvent);
            }
            else
            {
                // A new entry already starts with both flags equal to isEnableEvent.
                newMarkData = AddNewMark(category, isEnableEvent);
                if (newMarkData.markType == MARK_TYPE.DISABLE_BY_OPEN)
                    newMarkData.SetEnableNewMark(isEnableEvent);
            }
        }

        public void SetActiveNewMark(NM_CATEGORY category, bool isEnableNewMark)
        {
            NewMarkData newMarkData = GetNewMarkData(category); ;
            if (newMarkData != null)
            {
                newMarkData.SetEnableNewMark(isEnableNewMark);
            }
            else
            {
                // A new entry also starts with its event flag equal to the new-mark value.
                AddNewMark(category, isEnableNewMark);
            }
        }

        public void AddNewMarkByFileLoad(NM_CATEGORY category, bool isEnableNewMark)
        {
            NewMarkData findData = GetNewMarkData(category);
            if (null == findData)
                findData = AddNewMark(category, true);

            findData.SetEnableNewMark(isEnableNewMark);
        }

        public void Save()
        {
            // Saving is skipped in every other scene.
            if (SceneChanger.curScene != SceneList.Contents
                && SceneChanger.curScene != SceneList.Dungeon)
            {
                return;
            }

            if (_newMarkInfoGameData != null)
                _newMarkInfoGameData.SaveFile();
        }

        public void Load()
        {
            if (_newMarkInfoGameData != null)
                _newMarkInfoGameData.LoadFile((string)null);
        }

        private NewMarkData AddNewMark(NM_CATEGORY category, bool isEnable)
        {
            MARK_TYPE eType = MARK_TYPE.NONE;
            // Categories listed down to EVENT_SUBSTANCE_PACKAGE become DISABLE_BY_OPEN. All
            // others, listed or not, reach DISABLE_BY_PACKET through default.
            switch (category)
            {
                // 오픈(튜토리얼, 패킷, 연출)이 끝났을때 이벤트가 발생하는것들
                case NM_CATEGORY.EVENT_ACCUMULATE_PURCHASE:
                case NM_CATEGORY.EVENT_ACCUMULATE_USE:
                case NM_CATEGORY.EVENT_DAILY_PURCHASE:
                case NM_CATEGORY.EVENT_DAILY_USE:
                case NM_CATEGORY.EVENT_RANK_ACHIEVE_SYSTEM:
                case NM_CATEGORY.EVENT_RANK_ACHIEVE:
                case NM_CATEGORY.EVENT_ATTANDANCE:
                case NM_CATEGORY.EVENT_SPECIAL_ARCHIEVE:
                case NM_CATEGORY.EVENT_PAYBACK_GEM:
                case NM_CATEGORY.EVENT_PAYBACK_GACHA:
                case NM_CATEGORY.EVENT_RUBYKING:
                case NM_CATEGORY.EVENT_PACKAGE_BUY_RANKUP:
                case NM_CATEGORY.EVENT_PACKAGE_BUY_ADVENT:
                case NM_CATEGORY.EVENT_FIRST_PURCHASE:
                case NM_CATEGORY.EVENT_RUCKYRUBY:
                case NM_CATEGORY.ADVENT_DUNGEON_OPEN:
                case NM_CATEGORY.ADVENTSHOP_PERIOD_GOODS:
                case NM_CATEGORY.MAINSHOP_BANNER: // 프리롤렛 (툴팁 이미지가 번쩍이는 모션)
                case NM_CATEGORY.FREE_ROULETTE:
                case NM_CATEGORY.MONTHLY_PACKAGE: // 월간 패키지 (툴팁 이미지가 번쩍이는 모션)
                case NM_CATEGORY.UNPURCHASED_SPECIALBOX:
                case NM_CATEGORY.UNPURCHASED_LIMITEDPACKAGE:
                
                // 다른 클라이언트에서도 사용해서 이것도 오픈(튜토리얼, 패킷, 연출)이 끝났을때 이벤트가 발생하는것들
                case NM_CATEGORY.EVENT_SUBSTANCE_PACKAGE:
                    eType = MARK_TYPE.DISABLE_BY_OPEN;
                    break;
                
                // 오픈도 끝났고 패킷가지고 이벤트 이미지 바꿔주는것들
                case NM_CATEGORY.FRIENDSHIP_POINT:
                case NM_CATEGORY.FRIENDLIST_FRIENDSHIP_POINT:
                case NM_CATEGORY.FRIENDLIST_RECOMMEND:
                case NM_CATEGORY.FRIENDLIST_APPLYREADYLIST:
                case NM_CATEGORY.EVENT:
                case NM_CATEGORY.EVENT_TAB:
                case NM_CATEGORY.EVENT_STEPUP:
                case NM_CATEGORY.MAIL:
                case NM_CATEGORY.MAIL_BATCH_RECEIVE_SELECT:
                case NM_CATEGORY.ACHIEVE_CREATURE_TAMED:
                case NM_CATEGORY.ACHIEVE_CREATURE_DISCOVERY:     //신규생김 업적 - (새로생김, 달성중, 달성완료)
                case NM_CATEGORY.ACHIEVE_REVIEW:                 //신규생김 업적 - (새로생김, 달성중, 달성완료)
                case NM_CATEGORY.COMMUNITY:
                
                // 다른클라이언트에서도 사용해서 이미지 먼저 바꾸고 connect
                case NM_CATEGORY.EVENT_VIP_GIFT:
                default:
                    eType = MARK_TYPE.DISABLE_BY_PACKET;
                    break;
            }

            NewMarkData newMarkData = new NewMarkData(category, eType, isEnable);
            // Add throws on a duplicate key. Each caller looks the category up first and calls
            // this only when it is missing.
            _dicNewMarkData.Add(category, newMarkData);

            return newMarkData;
        }

        private NewMarkData GetNewMarkData(NM_CATEGORY category)
        {
            NewMarkData data = null;
            _dicNewMarkData.TryGetValue(category, out data);
            return data;
        }
    }
}
