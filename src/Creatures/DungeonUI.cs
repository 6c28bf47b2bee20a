using System.Collections.Generic;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The dungeon's screen (UI/Dungeon, the UI root with its cameras): gold, bought buff icons,
    /// the arena turn count, the chat button and the give-up button.
    /// </summary>
    public class DungeonUI : MonoBehaviour
    {
        private int _gold;
        private List<int> _userBuffIconList = new List<int>();
        private List<int> _disabledUserBuffIconList = new List<int>();
        private int _carenaTurnCount;
        private bool _isSendGiveUp;
        private bool _isOpenDungeonChatView;
        private bool _isPause;

        public GameObject _chatButton;

        public bool isOpenDungeonChatView { get { return _isOpenDungeonChatView; } }
        public bool isPause { get { return _isPause; } }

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

        public void EnableChatButton(bool isEnable)
        {
            _chatButton.SetActive(isEnable);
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
