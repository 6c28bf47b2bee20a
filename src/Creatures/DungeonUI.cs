using System.Collections.Generic;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The dungeon's screen: gold, bought buff icons, the arena turn count and the give-up
    /// button.
    /// </summary>
    public class DungeonUI : MonoBehaviour
    {
        private int _gold;
        private List<int> _userBuffIconList = new List<int>();
        private List<int> _disabledUserBuffIconList = new List<int>();
        private int _carenaTurnCount;
        private bool _isSendGiveUp;

        public List<int> userBuffIconList { get { return _userBuffIconList; } }
        public int carenaTurnCount { get { return _carenaTurnCount; } }

        /// <summary>
        /// Set once the player has asked the server to give up the battle.
        /// </summary>
        public bool isSendGiveUp
        {
            get { return _isSendGiveUp; }
            set { _isSendGiveUp = value; }
        }

        public void AcquireGold(int gold)
        {
            _gold = gold;
        }

        public void SetUserBuffIcon(List<int> buffSkillIdList)
        {
            _userBuffIconList.Clear();
            _userBuffIconList.AddRange(buffSkillIdList);
            _disabledUserBuffIconList.Clear();
        }

        public void DisableUserBuffIcon(List<int> buffSkillIdList)
        {
            _disabledUserBuffIconList.Clear();
            _disabledUserBuffIconList.AddRange(buffSkillIdList);
        }

        public void UpdateCArenaTrunCount()
        {
            _carenaTurnCount = GameHandler.data.carenaLimitTurnCount;
        }
    }
}
